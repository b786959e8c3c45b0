// The example host: starts the game at the preloader and reads the player's commands, one a line.
using System;

public static class Program
{
	/// <summary>Arguments: the device's screen WIDTH HEIGHT in pixels (1280 720 when none are given).</summary>
	public static void Main(string[] args)
	{
		if (args.Length >= 2)
		{
			UnityEngine.Screen.width = int.Parse(args[0]);
			UnityEngine.Screen.height = int.Parse(args[1]);
		}
		Host host = new Host();
		host.Start();
		Console.WriteLine("Commands: frames N, click NAME, down NAME, drag X Y, up, back, send NAME METHOD [ARG], hit A B [SPEED], enter A B [C ...], stay A B [FRAMES], exit A B, signin yes|no, load SCENE, show [NAME], prefs, quit");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (!host.Run(line)) break;
		}
	}
}
