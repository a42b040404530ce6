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
	private static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	[Fact]
	public void TheStartLogsInAgainstTheServerStandIn()
	{
		FrameLoop.Reset();
		LoginController login = null;
		int port = FreePort();
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(TextWriter.Synchronized(log));
		try
		{
			string script = Path.Combine(AppContext.BaseDirectory, "login.txt");
			new Thread(() => GameServer.Program.Main(new[] { port.ToString(), script, "30" })) { IsBackground = true }.Start();
			Assert.True(SpinWait.SpinUntil(() => log.ToString().Contains("listening"), 10000));
			config.Settings["port"] = port;

			login = new GameObject("Login").AddComponent<LoginController>();
			Assert.True(FrameLoop.RunUntil(() => login.state == 5, 15)); // AutoConnectState.ENTERGAME
			// Then the function versions are fetched from the server's address (no web server here: the load fails and says so).
			Assert.True(FrameLoop.RunUntil(() => log.ToString().Contains("http://127.0.0.1/asset/wzzb/data/xml/FunctionVersion.xml"), 10));
		}
		finally
		{
			Console.SetOut(console);
		}
		string text = log.ToString();
		int auth = text.IndexOf("recv ANNOUNCE_AUTH_REQUEST");
		int list = text.IndexOf("recv LIST_CHARACTER_REQUEST");
		int enter = text.IndexOf("recv ENTER_GAME_REQUEST");
		Assert.True(auth >= 0 && auth < list && list < enter, text);
		Assert.Single(Global.mInterClient.mCharList);
		Assert.Equal(1001L, Global.mInterClient.mCharList[0].mRoleID);
		Assert.Equal(1001u, Global.mInterClient.mMainCharacter.mID);
		Assert.Equal("Hero", Global.mInterClient.mMainCharacter.mName);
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
			FrameLoop.Step();
			socket.OnStartConnect_Click("127.0.0.1", FreePort());
			Assert.True(FrameLoop.RunUntil(() => result != null, 10));
			Assert.Equal(GameShare.eMsgType.MSG_CONNECT_ERROR2, result);
			Assert.False(socket.Connected);
		}
		finally
		{
			MsgDispatch.RemoveListener(GameShare.eMsgType.MSG_STARTUP, listener);
		}
	}
}
