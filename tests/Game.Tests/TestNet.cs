using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using GameServer;
using InterMsg;
using UnityEngine;
using Xunit;

/// <summary>
/// The network as the start joins it, for tests: an AFSocket and an InterClient on one GameObject,
/// Global.mInterClient set and its messages handed to MsgDispatch, connected to a socket the test
/// holds as the server's end.
/// </summary>
public class TestNet
{
	public InterClient client;
	public Socket server;

	/// <summary>
	/// With login, the start itself (LoginController) makes the network, the UI root and its other
	/// parts and joins its handlers, the settings' port pointing at the test's end.
	/// </summary>
	public static TestNet Start(bool login = false)
	{
		FrameLoop.Reset();
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		TestNet t = new TestNet();
		if (login)
		{
			config.Settings["port"] = port;
			new GameObject("Login").AddComponent<LoginController>();
			Assert.True(FrameLoop.RunUntil(() => listener.Pending(), 5));
			t.client = Global.mInterClient;
		}
		else
		{
			GameObject net = new GameObject("Network");
			AFSocket socket = net.AddComponent<AFSocket>();
			t.client = net.AddComponent<InterClient>();
			t.client.SetSocket(socket);
			t.client.fdispatchmsg = AFEngine.MsgDispatch.SendMsg;
			Global.mInterClient = t.client;
			FrameLoop.Step();
			socket.OnStartConnect_Click("127.0.0.1", port);
		}
		t.server = listener.AcceptSocket();
		listener.Stop();
		t.server.ReceiveTimeout = 5000;
		Assert.True(FrameLoop.RunUntil(() => t.client.socket.Connected, 5));
		return t;
	}

	public static Script.Field F(string type, object value)
	{
		return new Script.Field { Type = type, Value = value.ToString() };
	}

	/// <summary>
	/// Sends server messages in one packet, joined by the 771 separator, and runs frames until the
	/// client has read them.
	/// </summary>
	public void Send(params Script.Msg[] msgs)
	{
		ByteArray body = new ByteArray();
		for (int i = 0; i < msgs.Length; i++)
		{
			if (i > 0)
				body.writeShort(Wire.Separator);
			msgs[i].Write(body);
		}
		byte[] msg = new byte[body.wpos];
		Array.Copy(body.bytes, msg, body.wpos);
		server.Send(Wire.Frame(msg));
		FrameLoop.Run(0.3f);
	}

	/// <summary>
	/// A reply of the server's Lua modules (GATE_CRESPARAM320), which the client dispatches as event
	/// 16406 {windowid, talkid, msg}.
	/// </summary>
	public void SendLua<T>(int windowId, int talkId, T message)
	{
		System.IO.MemoryStream ms = new System.IO.MemoryStream();
		ProtoBuf.Serializer.Serialize(ms, message);
		byte[] bytes = ms.ToArray();
		Send(new Script.Msg { Cmd = MsgDefine.GATE_CRESPARAM320, Fields = { F("int", windowId), F("int", talkId), F("int", bytes.Length), F("bytes", Convert.ToHexString(bytes)) } });
	}

	/// <summary>
	/// The requests the client has sent since the last call, undone as SendMsg did them, each read
	/// from just after its command short; Command tells the command of each.
	/// </summary>
	public List<ByteArray> Requests()
	{
		FrameLoop.Run(0.1f);
		List<ByteArray> list = new List<ByteArray>();
		List<byte> data = new List<byte>();
		byte[] chunk = new byte[65536];
		while (server.Available > 0)
		{
			int n = server.Receive(chunk);
			for (int i = 0; i < n; i++)
				data.Add(chunk[i]);
		}
		byte[] all = data.ToArray();
		int pos = 0;
		while (pos + 4 <= all.Length)
		{
			int len = Wire.ReadHeader(all, pos);
			byte[] body = new byte[len - 4];
			Array.Copy(all, pos + 4, body, 0, body.Length);
			ByteArray ba = new ByteArray(Wire.Unscramble(body));
			ba.readShort();
			list.Add(ba);
			pos += len;
		}
		return list;
	}

	public static int Command(ByteArray request)
	{
		return BitConverter.ToInt16(request.bytes, 0);
	}

	/// <summary>
	/// The protobuf message of a request that Global.SendLuaMsg sent (MSG_INTER_LUA): its module,
	/// its message id and the message.
	/// </summary>
	public static T LuaRequest<T>(ByteArray request, out string module, out int msgId)
	{
		module = Script.ReadField(request, "str").Substring(4).Trim('"');
		msgId = request.readInt();
		int len = request.readInt();
		byte[] bytes;
		request.readBytes(out bytes, len);
		return ProtoBuf.Serializer.Deserialize<T>(new System.IO.MemoryStream(bytes));
	}

	/// <summary>
	/// The protobuf message of a Global.SendLuaMsg request, checked to go to the given module and
	/// message id.
	/// </summary>
	public static T LuaRequest<T>(ByteArray request, string module, int msgId)
	{
		string m;
		int id;
		T msg = LuaRequest<T>(request, out m, out id);
		Assert.Equal(module + ":" + msgId, m + ":" + id);
		return msg;
	}

	public void Stop()
	{
		server.Close();
	}
}
