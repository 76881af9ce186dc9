using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Builds the start's scene and drives it with the start's commands, keeping what it prints.
/// </summary>
static class Scene
{
	static StringWriter output;

	public static void Start(int gun = 0, int mission = 1)
	{
		Console.SetOut(output = new StringWriter());
		Program.Build(gun, mission);
	}

	/// <summary>
	/// Runs the commands, one a line, and returns what they printed.
	/// </summary>
	public static string Run(string commands)
	{
		output.GetStringBuilder().Clear();
		foreach (string line in commands.Split('\n'))
			Program.Run(line);
		return output.ToString();
	}

	public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

	public static int Count(string text, string part) => text.Split(part).Length - 1;

	/// <summary>
	/// Kills the three enemies of a wave with gun 1, each just after it comes to its attach point.
	/// </summary>
	public const string KillWave = "wait 0.2\ndrag -100 0\nkey F\nkey F\nkey F\nwait 1\ndrag 100 0\nkey F\nkey F\nkey F\nwait 1\ndrag 100 0\nkey F\nkey F\nkey F\ndrag -100 0";
}
