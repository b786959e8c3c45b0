// The example host: starts the game at the preloader and reads the player's commands, one a line.
using System;

public static class Program
{
	public static void Main()
	{
		Host host = new Host();
		host.Start();
		Console.WriteLine("Commands: frames N, click NAME, down NAME, drag X Y, up, back, send NAME METHOD [ARG], hit A B [SPEED], enter A B, stay A B [FRAMES], exit A B, load SCENE, show [NAME], prefs, quit");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (!host.Run(line)) break;
		}
	}
}
