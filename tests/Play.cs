using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Starts the example's host on preferences of its own and runs commands as a player would.
public abstract class Play
{
	protected readonly string prefs = Path.GetTempFileName ();
	protected readonly StringWriter output = new StringWriter ();
	protected Host host;

	protected Play ()
	{
		Console.SetOut (output);
		host = new Host (prefs);
	}

	protected void Restart (string storedPrefs = null, RuntimePlatform platform = RuntimePlatform.Android)
	{
		if (storedPrefs != null)
			File.WriteAllText (prefs, storedPrefs);
		host = new Host (prefs, platform);
	}

	// The log lines that the commands printed, screen lines left out.
	protected List<string> Run (params string[] commands)
	{
		int from = output.GetStringBuilder ().Length;
		foreach (string command in commands)
			host.Run (command);
		return output.ToString ().Substring (from).Split ('\n', StringSplitOptions.RemoveEmptyEntries).Where (l => !l.StartsWith ("screen: ")).ToList ();
	}

	protected static string Drawn => string.Join (", ", GUI.drawn);
	protected static GameManager Game => GameObject.Find ("Player").GetComponent<GameManager> ();
	protected static Transform Player => GameObject.Find ("Player").transform;
}
