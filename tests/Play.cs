using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, as Unity's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example as the player does, with its own saved data, and types commands.</summary>
public abstract class Play : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();
	protected readonly string data = Directory.CreateTempSubdirectory().FullName;
	protected readonly string started;

	protected Play()
	{
		Application.persistentDataPath = data;
		Console.SetOut(output);
		started = Open();
	}

	/// <summary>Opens the app from what was saved, as after a restart.</summary>
	protected string Open()
	{
		Printed();
		Program.Start();
		return Printed();
	}

	/// <summary>Types the lines and returns what they printed.</summary>
	protected string Type(params string[] lines)
	{
		Printed();
		foreach (string line in lines)
			Program.Do(line);
		return Printed();
	}

	/// <summary>What was printed since the last call.</summary>
	protected string Printed()
	{
		string text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}

	protected string ToGame() { return Type("wait 6", "tap Start"); }

	protected void ToLevel0()
	{
		ToGame();
		Type("tap Play", "tap 0");
	}

	protected static readonly string[] SolveLevel0 = { "drag Car2 0 -12", "drag Car1 0 8.2", "drag MainBox 30 0" };
	protected static readonly string[] SolveLevel1 = { "drag Car1 0 -20", "drag MainBox 30 0" };

	public void Dispose()
	{
		Console.SetOut(console);
		Directory.Delete(data, true);
	}
}
