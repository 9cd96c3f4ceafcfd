// The start: builds the scene, then runs the commands typed on standard input, one a line, until the
// input ends or the game quits.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {
	public static void Main() {
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Host.Build();
		for (string line; !Engine.QuitRequested && (line = Console.ReadLine()) != null; ) Host.Run(line);
	}
}
