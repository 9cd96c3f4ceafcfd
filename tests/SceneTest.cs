/*
 * Base for the scene tests: the constructor captures console output before it builds the host, so
 * every line the scene prints lands in Output. Dispose restores standard output and fails the test
 * if any line contains "error:". The helpers pass text commands to Host.Run, look objects up by
 * slash-separated address, and chain the usual routes into the spa and the salon.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// A fresh scene from the host for each test, with what it prints kept.
public abstract class SceneTest : IDisposable {
	readonly StringWriter output = new StringWriter();

	protected SceneTest() {
		Console.SetOut(output);
		Host.Build();
	}

	public void Dispose() {
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		Assert.DoesNotContain("error:", Output);
	}

	protected string Output { get { return output.ToString(); } }

	/// <summary>
	/// Counts literal, non-overlapping occurrences; escaping stops characters such as "." or "("
	/// from acting as regex syntax.
	/// </summary>
	protected int Count(string text) { return Regex.Matches(Output, Regex.Escape(text)).Count; }

	protected static void Run(params string[] lines) {
		foreach (string line in lines) Host.Run(line);
	}

	protected static GameObject At(string address) { return Host.Find(address); }

	/// <summary>
	/// GetComponent is called on Find's result with no null check.
	/// </summary>
	protected static T Get<T>(string address) { return Host.Find(address).GetComponent<T>(); }

	/// <summary>
	/// Shown is the object's own active flag, not whether its parents are active.
	/// </summary>
	protected static bool Shown(string menu) { return At(menu).activeSelf; }

	protected static void OpenSpa(string girl = "girlOne") {
		// The 1.2 s wait covers the delay between picking a girl and the spa appearing.
		Run("click HomeScene/btnPlay", "click SelectionScene/" + girl, "wait 1.2");
	}

	protected static void OpenSalon() {
		OpenSpa();
		FinishSpa();
	}

	// The whole spa treatment, then Next.
	protected static void FinishSpa() {
		Run("drag SpaScene/shower SpaScene/itemDust 400", "drag SpaScene/soap SpaScene/itemFoam 400",
			"drag SpaScene/shower SpaScene/itemFoam,SpaScene/itemWater 400", "drag SpaScene/towel SpaScene/itemWater 400",
			"drag SpaScene/creamBrush SpaScene/itemCream 400", "drag SpaScene/sponge SpaScene/itemCream 400",
			"drag SpaScene/maskBrush SpaScene/itemFruitMask 400", "drag SpaScene/sponge2 SpaScene/itemFruitMask 400",
			"wait 1.5", "click SpaScene/fruitArray/0", "wait 1.1", "click SpaScene/btnNext");
	}

	// Twelve seconds of one blink loop: open 2.2-3.5 s, closed 0.4 s.
	protected static void AssertBlinks(GameObject blink) {
		// Run-length encodes the blink object's active flag over 600 frames; the first and last
		// runs are then dropped because the window may cut them short.
		var runs = new System.Collections.Generic.List<(bool closed, int frames)>();
		for (int i = 0; i < 600; i++) {
			Engine.Step();
			if (runs.Count > 0 && runs[^1].closed == blink.activeSelf) runs[^1] = (blink.activeSelf, runs[^1].frames + 1);
			else runs.Add((blink.activeSelf, 1));
		}
		var whole = runs.GetRange(1, runs.Count - 2);
		// At least one full closed run must occur, and each kept run's frame count times
		// Engine.FrameTime must lie within 0.02 s of the stated bounds, so a closed run must last
		// 0.38 to 0.42 s.
		Assert.Contains(whole, r => r.closed);
		Assert.All(whole, r => Assert.InRange(r.frames * Engine.FrameTime, r.closed ? 0.38f : 2.18f, r.closed ? 0.42f : 3.52f));
	}
}
