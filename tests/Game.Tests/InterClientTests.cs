/*
 * Tests the client's network path over the TestNet loopback socket: several messages in one
 * packet, framing of an outgoing request, a timer started when the client connects, a frame split
 * across reads, a message with no fields and clearing the socket. Incoming messages are built as
 * Script.Msg and sent from the server side of the loopback; dispatch is observed by replacing
 * client.fdispatchmsg or by adding MsgDispatch listeners, which are removed afterwards.
 */
using System;
using System.Collections.Generic;
using GameServer;
using InterMsg;
using UnityEngine;
using Xunit;

public class InterClientTests
{
	[Fact]
	public void APacketOfTwoMessagesUpdatesTheStateAndDispatchesEach()
	{
		TestNet net = TestNet.Start();
		List<object> dispatched = new List<object>();
		// Replacing fdispatchmsg records the order in which the client dispatches what it parses.
		net.client.fdispatchmsg = (id, param, now) => dispatched.Add(id);

		// Both messages go in one Send, so the client must parse them one after the other and
		// dispatch each in order.
		net.Send(new Script.Msg { Cmd = MsgDefine.GATE_CHARLIST, Fields = { TestNet.F("int", 0), TestNet.F("int", 1),
				TestNet.F("int64", 1001), TestNet.F("int", 7), TestNet.F("int", 1), TestNet.F("int", 0), TestNet.F("int", 0), TestNet.F("str", "Hero") } },
			new Script.Msg { Cmd = MsgDefine.GATE_SINFO, Fields = { TestNet.F("str", "session-9") } });

		Assert.Equal(new object[] { MsgDefine.GATE_CHARLIST, MsgDefine.GATE_SINFO }, dispatched);
		Assert.Single(net.client.mCharList);
		Assert.Equal("Hero", net.client.mCharList[0].mName);
		Assert.Equal(1001L, net.client.mCharList[0].mRoleID);
		Assert.Equal(7, net.client.mCharList[0].mLevel);
		Assert.Equal("session-9", net.client.SessionID());
		net.Stop();
	}

	[Fact]
	public void ARequestReachesTheSocketFramedAndEncoded()
	{
		TestNet net = TestNet.Start();

		net.client.EnterGame(4242, "Hero");

		List<ByteArray> sent = net.Requests();
		Assert.Single(sent);
		Assert.Equal((int)NetCmd.ENTER_GAME_REQUEST, TestNet.Command(sent[0]));
		// After the command comes the role id as an int64 and then the name string.
		Assert.Equal(4242L, sent[0].readInt64());
		Assert.Equal("str:Hero", Script.ReadField(sent[0], "str"));
		// Equal read and write positions mean nothing trails the name.
		Assert.Equal(sent[0].wpos, sent[0].rpos);
		net.Stop();
	}

	[Fact]
	public void TheTimerStartedOnConnectAppliesADelayedDeath()
	{
		TestNet net = TestNet.Start();
		InterGhost wolf = new InterGhost { mID = 77, mHp = 40 };
		net.client.mMap.mGhosts["77"] = wolf;
		object notice = null;
		Action<object> listener = p => notice = p;
		AFEngine.MsgDispatch.AddListener((int)NetMessageDef.MSG_NOTIFYUNDERATTACK, listener);

		// Command 16133 names ghost 77 and reports its death some time later, so the test waits up
		// to 5 seconds for the notice.
		net.Send(new Script.Msg { Cmd = 16133, Fields = { TestNet.F("uint", 77), TestNet.F("int", 0), TestNet.F("int", 0),
			TestNet.F("int", 0), TestNet.F("int", 0), TestNet.F("int", 0) } });

		Assert.True(FrameLoop.RunUntil(() => notice != null, 5));
		AFEngine.MsgDispatch.RemoveListener((int)NetMessageDef.MSG_NOTIFYUNDERATTACK, listener);
		Assert.Equal(0, wolf.mHp);
		Assert.Equal(1, wolf.mDead);
		// The change reported is the drop from 40 to 0, that is -40.
		Assert.Equal(-40, ((System.Collections.Generic.Dictionary<object, object>)notice)["change"]);
		net.Stop();
	}

	[Fact]
	public void ATreasureListReplacesTheListAndNotifies()
	{
		TestNet net = TestNet.Start();
		List<object> dispatched = new List<object>();
		net.client.fdispatchmsg = (id, param, now) => dispatched.Add(id);

		// A list of one entry replaces mTreasureFindNews and dispatches 13424.
		net.Send(new Script.Msg { Cmd = MsgDefine.GATE_CSRESCGIVELIST, Fields = { TestNet.F("int", 4), TestNet.F("int", 1), TestNet.F("int", 1),
			TestNet.F("int", 9), TestNet.F("str", "Gold"), TestNet.F("int", 3) } });

		Assert.Equal(new object[] { 13424 }, dispatched);
		Assert.Equal("Gold", ((Dictionary<object, object>)Assert.Single(net.client.mTreasureFindNews))["treasure_name"]);
		net.Stop();
	}

	[Fact]
	public void AHeaderSplitBetweenTwoReadsKeepsOnlyTheUnreadBytes()
	{
		TestNet net = TestNet.Start();
		List<object> dispatched = new List<object>();
		net.client.fdispatchmsg = (id, param, now) => dispatched.Add(param);
		ByteArray body = new ByteArray();
		new Script.Msg { Cmd = MsgDefine.GATE_SINFO, Fields = { TestNet.F("str", "s") } }.Write(body);
		// Only the written part of the buffer, up to wpos, is framed.
		byte[] frame = Wire.Frame(body.bytes[..body.wpos]);
		byte[] two = new byte[frame.Length * 2];
		frame.CopyTo(two, 0);
		frame.CopyTo(two, frame.Length);

		// The first read holds one whole frame and the first 2 bytes of the second frame's header,
		// so only one message can be dispatched yet.
		net.server.Send(two, 0, frame.Length + 2, System.Net.Sockets.SocketFlags.None);
		Assert.True(FrameLoop.RunUntil(() => dispatched.Count == 1, 5));
		// The remaining bytes complete the second frame; the client must have kept the 2 bytes it
		// already read for the second message to parse.
		net.server.Send(two, frame.Length + 2, frame.Length - 2, System.Net.Sockets.SocketFlags.None);
		FrameLoop.Run(0.3f);

		Assert.Equal(2, dispatched.Count);
		net.Stop();
	}

	[Fact]
	public void AMessageOfOnlyItsCommandIsParsed()
	{
		TestNet net = TestNet.Start();
		net.client.mPingWatchDog = 5;

		// A message that is only its command still reaches its handler, which resets the ping
		// watchdog from 5 to 0.
		net.Send(new Script.Msg { Cmd = MsgDefine.GATE_CPINGCHECK });

		Assert.Equal(0u, net.client.mPingWatchDog);
		net.Stop();
	}

	[Fact]
	public void ClearingTheSocketEndsTheSession()
	{
		TestNet net = TestNet.Start();
		bool ended = false;
		Action<object> listener = p => ended = true;
		AFEngine.MsgDispatch.AddListener(32926, listener);
		try
		{
			// Clearing the socket must end in event 32926 within 5 seconds; the listener is
			// removed in finally even if the wait fails.
			AFEngine.MsgDispatch.SendMsg(GameShare.eMsgType.MSG_CLEAR_SOCKET);
			Assert.True(FrameLoop.RunUntil(() => ended, 5));
		}
		finally
		{
			AFEngine.MsgDispatch.RemoveListener(32926, listener);
		}
		net.Stop();
	}
}
