// The start: plays the menu and the gunner on commands read from standard input, one a line.
// Run with the argument "editor" to play as in the editor, with the mouse.
using System;
using System.Linq;
using UnityEngine;

var host = new Host (platform: args.Contains ("editor") ? RuntimePlatform.WindowsEditor : RuntimePlatform.Android);
string line;
while (!Application.isQuitting && (line = Console.ReadLine ()) != null)
	host.Run (line);
