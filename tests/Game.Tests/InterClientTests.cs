using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using GameServer;
using InterMsg;
using UnityEngine;
using Xunit;

public class InterClientTests
{
	private static Script.Field F(string type, string value)
	{
		return new Script.Field { Type = type, Value = value };
	}

	/// <summary>
	/// An AFSocket and an InterClient on one GameObject, as the start makes them, connected to a
	/// listener of the test's own.
	/// </summary>
	private static InterClient Connect(out Socket server)
	{
		FrameLoop.Reset();
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		GameObject net = new GameObject("Network");
		AFSocket socket = net.AddComponent<AFSocket>();
		InterClient client = net.AddComponent<InterClient>();
		client.SetSocket(socket);
		FrameLoop.Step();
		socket.OnStartConnect_Click("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
		server = listener.AcceptSocket();
		listener.Stop();
		Assert.True(FrameLoop.RunUntil(() => socket.Connected, 5));
		return client;
	}

	[Fact]
	public void APacketOfTwoMessagesUpdatesTheStateAndDispatchesEach()
	{
		Socket server;
		InterClient client = Connect(out server);
		List<object> dispatched = new List<object>();
		client.fdispatchmsg = (id, param, now) => dispatched.Add(id);

		ByteArray body = new ByteArray();
		new Script.Msg { Cmd = MsgDefine.GATE_CHARLIST, Fields = { F("int", "0"), F("int", "1"),
			F("int64", "1001"), F("int", "7"), F("int", "1"), F("int", "0"), F("int", "0"), F("str", "Hero") } }.Write(body);
		body.writeShort(Wire.Separator);
		new Script.Msg { Cmd = MsgDefine.GATE_SINFO, Fields = { F("str", "session-9") } }.Write(body);
		byte[] msg = new byte[body.wpos];
		Array.Copy(body.bytes, msg, body.wpos);
		server.Send(Wire.Frame(msg));

		Assert.True(FrameLoop.RunUntil(() => dispatched.Count == 2, 5));
		Assert.Equal(new object[] { MsgDefine.GATE_CHARLIST, MsgDefine.GATE_SINFO }, dispatched);
		Assert.Single(client.mCharList);
		Assert.Equal("Hero", client.mCharList[0].mName);
		Assert.Equal(1001L, client.mCharList[0].mRoleID);
		Assert.Equal(7, client.mCharList[0].mLevel);
		Assert.Equal("session-9", client.SessionID());
		server.Close();
	}

	[Fact]
	public void ARequestReachesTheSocketFramedAndEncoded()
	{
		Socket server;
		InterClient client = Connect(out server);

		client.EnterGame(4242, "Hero");

		byte[] frame = new byte[256];
		server.ReceiveTimeout = 5000;
		int n = server.Receive(frame);
		int len = Wire.ReadHeader(frame, 0);
		Assert.Equal(n, len);
		byte[] body = new byte[len - 4];
		Array.Copy(frame, 4, body, 0, body.Length);
		ByteArray ba = new ByteArray(Wire.Unscramble(body));
		Assert.Equal((int)NetCmd.ENTER_GAME_REQUEST, ba.readShort());
		Assert.Equal(4242L, ba.readInt64());
		Assert.Equal("str:Hero", Script.ReadField(ba, "str"));
		Assert.Equal(ba.wpos, ba.rpos);
		server.Close();
	}
}
