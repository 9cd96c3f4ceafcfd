/*
 * xUnit tests for GameManager's singleton: the four items of each list with their lock marks, and
 * the paths built from the chosen girl. Each test resets the Engine first, and parallel runs are
 * turned off because all tests share static engine and singleton state.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameManagerTests {
	public GameManagerTests() {
		Engine.Reset();
	}

	[Fact]
	public void SingletonMakesAGameManagerWithFourItemsALockedPerList() {
		GameManager manager = Singleton<GameManager>.Instance;
		Assert.Same(manager, Singleton<GameManager>.Instance);
		// In every list, ids run from 1 to 4, index 2 is the only daily-locked item and index 3
		// the only locked one.
		foreach (BaseItem[] list in new[] { manager.BlushOnList, manager.LipstickList, manager.HairStyleList, manager.EyeshadowList, manager.FruitList }) {
			Assert.Equal(4, list.Length);
			for (int i = 0; i < 4; i++) {
				Decoration item = (Decoration)list[i];
				Assert.Equal((i + 1).ToString(), item.id);
				Assert.EndsWith(item.id, item.imageName);
				Assert.Equal(i == 2, item.isDailyLocked);
				Assert.Equal(i == 3, item.isLocked);
			}
		}
		Assert.Equal("blush1", manager.BlushOnList[0].imageName);
		Assert.Equal("fruit4", manager.FruitList[3].imageName);
	}

	[Fact]
	public void GirlPathsDeriveFromTheChosenGirl() {
		GameManager manager = Singleton<GameManager>.Instance;
		manager.SetSelectedGirlPath("Girls/girl2");
		Assert.Equal("Girls/girl2", manager.GetSelectedGirlPath());
		Assert.Equal("Girls/girl2/makeup", manager.GetMakeUpGirlPath());
		Assert.Equal("Girls/girl2/eyes", manager.GetEyesPath());
		Assert.Equal("Girls/girl2/blink", manager.GetBlinkPath());
		Assert.Equal("Girls/girl2/dress", manager.GetDressPath());
		Assert.Equal("Girls/girl2/lipstick", manager.GetLipstickPath());
		// The eyes path must also load through Resources.Load, not just be formed.
		Assert.NotNull(Resources.Load(manager.GetEyesPath()));
	}
}
