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

	protected int Count(string text) { return Regex.Matches(Output, Regex.Escape(text)).Count; }

	protected static void Run(params string[] lines) {
		foreach (string line in lines) Host.Run(line);
	}

	protected static GameObject At(string address) { return Host.Find(address); }

	protected static T Get<T>(string address) { return Host.Find(address).GetComponent<T>(); }

	protected static bool Shown(string menu) { return At(menu).activeSelf; }

	protected static void OpenSpa(string girl = "girlOne") {
		Run("click HomeScene/btnPlay", "click SelectionScene/" + girl, "wait 1.2");
	}

	// The whole spa treatment, then Next.
	protected static void OpenSalon() {
		OpenSpa();
		Run("drag SpaScene/shower SpaScene/itemDust 400", "drag SpaScene/soap SpaScene/itemFoam 400",
			"drag SpaScene/shower SpaScene/itemFoam,SpaScene/itemWater 400", "drag SpaScene/towel SpaScene/itemWater 400",
			"drag SpaScene/creamBrush SpaScene/itemCream 400", "drag SpaScene/sponge SpaScene/itemCream 400",
			"drag SpaScene/maskBrush SpaScene/itemFruitMask 400", "drag SpaScene/sponge2 SpaScene/itemFruitMask 400",
			"wait 1.5", "click SpaScene/fruitArray/0", "wait 1.1", "click SpaScene/btnNext");
	}
}
