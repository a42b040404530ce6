// Stand-in for the Unity player: it does Unity's part in starting the game and no more. It makes
// the GameObject holding the game's start component (LoginController) and runs the engine
// stand-in's frame loop until Application.Quit or the seconds given on the command line.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 30f;
		new GameObject("Login").AddComponent<LoginController>();
		FrameLoop.Run(seconds);
		return 0;
	}
}
