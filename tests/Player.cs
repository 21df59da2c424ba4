using System;
using System.IO;
using UnityEngine;

/// <summary>A new run of the example for each test, fed the example's own commands.</summary>
public abstract class Player
{
	protected readonly StringWriter output = new StringWriter();

	protected Player()
	{
		Scenes.Register();
		Engine.Reset();
		Console.SetOut(output);
	}

	protected void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Frame();
	}

	protected void Do(string commands)
	{
		foreach (string line in commands.Split('\n'))
			Host.Do(line);
	}

	protected static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static int Coins { get { return Main.Sington().coins; } }

	/// <summary>From the cover through the help screen to the select screen.</summary>
	protected void ToSelect()
	{
		Load("CoverScene");
		Do("click\nframes 60\nclick\nframes 60");
	}

	/// <summary>One run of the picked track from the select screen: three coins, then a crash back.</summary>
	protected void Run()
	{
		Do("tap Play\nframes 110\nenter WheelBack Coin1\nenter WheelBack Coin2\nenter WheelBack Coin3\nframes 40\nhit Head Ground 1\nframes 160");
	}
}
