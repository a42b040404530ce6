/*
 * Runs the login flow against GameServer.Program started on a background thread with a rule
 * script, and checks the order and content of requests through the server's console log. Login
 * sends Console.Out to a synchronized writer and waits for the server to print "listening". It
 * then points the configured port at the server and lets a LoginController run frames until a
 * test-given condition holds. Two tests change the server's replies with extra rules, and one of
 * them also shortens the heartbeat and restores it afterwards. The last test uses no server and
 * connects AFSocket to a port with no listener.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using AFEngine;
using UnityEngine;
using Xunit;

public class LoginTests
{
	/// <summary>
	/// Binding port 0 lets the system pick a free loopback port, which is released before it is
	/// returned.
	/// </summary>
	private static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	/// <summary>
	/// Starts the stand-in server on login.txt followed by the given rules (a later rule for a request
	/// replaces the earlier one), then the start against it; runs frames until done, then the given
	/// seconds more, and returns the log of both.
	/// </summary>
	private static string Login(string rules, Func<LoginController, string, bool> done, float more = 0)
	{
		FrameLoop.Reset();
		int port = FreePort();
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		// The writer is synchronized because the server thread and the test thread both write to
		// the log.
		Console.SetOut(TextWriter.Synchronized(log));
		try
		{
			string script = Path.Combine(Path.GetTempPath(), "login-" + port + ".txt");
			// Each script file is named after its port so runs do not share a file, and it is
			// deleted only after the server reports listening.
			File.WriteAllText(script, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "login.txt")) + rules);
			// As a background thread, the server does not keep the test process alive.
			new Thread(() => GameServer.Program.Main(new[] { port.ToString(), script, "30" })) { IsBackground = true }.Start();
			Assert.True(SpinWait.SpinUntil(() => log.ToString().Contains("listening"), 10000));
			File.Delete(script);
			config.Settings["port"] = port;

			LoginController login = new GameObject("Login").AddComponent<LoginController>();
			// On a timeout, the assertion message is the log so far.
			Assert.True(FrameLoop.RunUntil(() => done(login, log.ToString()), 15), log.ToString());
			// Running extra seconds after the condition lets tests notice requests that should not
			// come, such as a retry or another ping.
			FrameLoop.Run(more);
		}
		finally
		{
			// The console is restored even when an assertion fails, so later tests write to the
			// real output again.
			Console.SetOut(console);
		}
		return log.ToString();
	}

	[Fact]
	public void TheStartLogsInAgainstTheServerStandIn()
	{
		// AutoConnectState.ENTERGAME; then the function versions are fetched from the server's address
		// (no web server here: the load fails and says so).
		string text = Login("", (login, log) => login.state == 5 && log.Contains("http://127.0.0.1/asset/wzzb/data/xml/FunctionVersion.xml"));
		int auth = text.IndexOf("recv ANNOUNCE_AUTH_REQUEST");
		int list = text.IndexOf("recv LIST_CHARACTER_REQUEST");
		int enter = text.IndexOf("recv ENTER_GAME_REQUEST");
		// IndexOf gives -1 for a missing line, so auth >= 0 together with the two comparisons
		// requires all three requests, in this order.
		Assert.True(auth >= 0 && auth < list && list < enter, text);
		Assert.Single(Global.mInterClient.mCharList);
		Assert.Equal(1001L, Global.mInterClient.mCharList[0].mRoleID);
		Assert.Equal(1001u, Global.mInterClient.mMainCharacter.mID);
		Assert.Equal("Hero", Global.mInterClient.mMainCharacter.mName);
	}

	[Fact]
	public void ARefusedNameIsReportedAndNotRetried()
	{
		string text = Login("on LIST_CHARACTER_REQUEST\n  send GATE_CHARLIST int:0 int:0\n" +
			"on CREATE_CHARACTER_REQUEST fields str,int,int,int,str\n  send GATE_CMAKECHAR int64:0 int:1 str:Hero uint:0\n",
			(login, log) => log.Contains("Error: character name refused"), 0.5f);
		// Splitting gives one more piece than occurrences, so 2 means exactly one create request
		// came, even in the half second after the error.
		Assert.Equal(2, text.Split("recv CREATE_CHARACTER_REQUEST").Length);
		// The create request as logged: the name Hero, then the ints 100, 200 and 1.
		Assert.Contains("str:Hero int:100 int:200 int:1", text);
	}

	[Fact]
	public void ALostSessionIsReportedAndStopsTheHeartbeat()
	{
		int beat = (int)config.Settings["heartbeat"];
		// A one-second heartbeat lets pings fall within the 1.5 extra seconds; the old value is
		// put back in finally.
		config.Settings["heartbeat"] = 1;
		try
		{
			string text = Login("on MSG_INTER_PING\n  send GATE_RECONNFAIL\n", (login, log) => log.Contains("Error: session lost"), 1.5f);
			// Two pieces means exactly one ping was received, the one answered with
			// GATE_RECONNFAIL, and none came after the error.
			Assert.Equal(2, text.Split("recv MSG_INTER_PING").Length);
		}
		finally
		{
			config.Settings["heartbeat"] = beat;
		}
	}

	[Fact]
	public void ARefusedConnectionRaisesTheConnectError()
	{
		FrameLoop.Reset();
		object result = null;
		Action<object> listener = p => result = p;
		MsgDispatch.AddListener(GameShare.eMsgType.MSG_STARTUP, listener);
		try
		{
			AFSocket socket = new GameObject("Network").AddComponent<AFSocket>();
			// One frame runs the new component's startup before the connect call.
			FrameLoop.Step();
			socket.OnStartConnect_Click("127.0.0.1", FreePort());
			Assert.True(FrameLoop.RunUntil(() => result != null, 10));
			// The failed connect reaches MSG_STARTUP listeners with MSG_CONNECT_ERROR2 as the
			// payload.
			Assert.Equal(GameShare.eMsgType.MSG_CONNECT_ERROR2, result);
			Assert.False(socket.Connected);
		}
		finally
		{
			MsgDispatch.RemoveListener(GameShare.eMsgType.MSG_STARTUP, listener);
		}
	}
}
