// The start: does the Unity player's part for the game's scripts. It registers the scenes and
// prefabs (Scenes.cs), loads CoverScene (or CarTest, the one other start) and runs the commands
// read from standard input (Host.cs).
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Application.LoadLevel(args.Length > 0 && args[0] == "CarTest" ? "CarTest" : "CoverScene");
		Engine.Frame();
		Console.WriteLine("scene: " + Engine.scene);
		string line;
		while ((line = Console.In.ReadLine()) != null)
		{
			try
			{
				Host.Do(line);
			}
			catch (Exception e)
			{
				// As the player does, a script's exception goes to the log and the game goes on.
				Debug.LogError(e);
			}
		}
	}
}
