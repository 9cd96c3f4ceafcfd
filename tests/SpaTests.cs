/*
 * Walks the spa treatment, where each tool is a drag onto one or more target objects and each
 * step's colliders decide which tool can act. The tests cover the progress bar, the order of
 * steps, the rinse that clears foam and brings water, and locked or daily-locked eye fruits. Alpha
 * reads the AnimatedAlpha level of a layer.
 */
using UnityEngine;
using Xunit;

public class SpaTests : SceneTest {
	static float Alpha(string address) { return Get<AnimatedAlpha>(address).alpha; }

	[Fact]
	public void TheTreatmentRunsFromTheFirstShowerToTheSalon() {
		OpenSpa();
		UIProgressBar bar = Get<UIProgressBar>("SpaScene/progressBar");
		Run("drag SpaScene/shower SpaScene/itemDust 100");
		// A partial shower drag of 100 leaves the bar above 0.3; finishing the step resets it to 0
		// for the next step and plays the soap cue.
		Assert.True(bar.value > 0.3f);
		Run("drag SpaScene/shower SpaScene/itemDust 300");
		Assert.Equal(0f, bar.value);
		Assert.Contains("audio: sSoap", Output);
		Run("drag SpaScene/soap SpaScene/itemFoam 400",
			"drag SpaScene/shower SpaScene/itemFoam,SpaScene/itemWater 400",
			"drag SpaScene/towel SpaScene/itemWater 400", "wait 1.2");
		// The main buttons slide one page left by 600 per stage: -600 after the wash and towel,
		// -1200 after the cream, -1800 after the mask.
		Assert.Equal(-600f, At("SpaScene/mainButtons").transform.localPosition.x);
		Run("drag SpaScene/creamBrush SpaScene/itemCream 400", "drag SpaScene/sponge SpaScene/itemCream 400", "wait 1.2");
		Assert.Equal(-1200f, At("SpaScene/mainButtons").transform.localPosition.x);
		Run("drag SpaScene/maskBrush SpaScene/itemFruitMask 400");
		Assert.True(Alpha("SpaScene/itemFruitMask") >= 1f);
		Assert.Contains("audio: sbrush", Output);
		Run("drag SpaScene/sponge2 SpaScene/itemFruitMask 400", "wait 1.5");
		Assert.True(Alpha("SpaScene/itemFruitMask") <= 0f);
		Assert.Equal(-1800f, At("SpaScene/mainButtons").transform.localPosition.x);
		// The items grid tween has reached its end once all steps are done.
		Assert.Equal(1f, Get<TweenPosition>("SpaScene/itemsGrid").tweenFactor);
		// Picking a fruit hides Next until the eye fruit appears within 1.1 s; fruit 0 gives the
		// texture fruit1.
		Run("click SpaScene/fruitArray/0");
		Assert.False(At("SpaScene/btnNext").activeSelf);
		Run("wait 1.1");
		Assert.True(At("SpaScene/itemEyeFruit").activeSelf);
		Assert.Equal("SpaScene/eyeFruit/fruit1", Get<UITexture>("SpaScene/itemEyeFruit").mainTexture.name);
		Run("click SpaScene/btnNext");
		Assert.True(Shown("MekeUpScene"));
		Assert.False(Shown("SpaScene"));
	}

	[Fact]
	public void AToolWhoseStepHasNotComeIsRefused() {
		OpenSpa();
		// Soap and cream are out of order at the start, so their drags are refused and the foam
		// stays at alpha 0.
		Run("drag SpaScene/soap SpaScene/itemFoam 50", "drag SpaScene/creamBrush SpaScene/itemCream 50");
		Assert.Contains("refused: SpaScene/soap has its collider off", Output);
		Assert.Contains("refused: SpaScene/creamBrush has its collider off", Output);
		Assert.Equal(0f, Alpha("SpaScene/itemFoam"));
		// Once the shower step is complete, its own collider turns off and the soap's turns on.
		Run("drag SpaScene/shower SpaScene/itemDust 400", "drag SpaScene/shower SpaScene/itemDust 10");
		Assert.Contains("refused: SpaScene/shower has its collider off", Output);
		Assert.True(Get<BoxCollider>("SpaScene/soap").enabled);
		// Escape from the spa goes back to selection.
		Run("key Escape");
		Assert.True(Shown("SelectionScene"));
		Assert.False(Shown("SpaScene"));
	}

	[Fact]
	public void TheRinseClearsTheFoamAndBringsTheWaterThatTheTowelDries() {
		OpenSpa();
		Run("drag SpaScene/shower SpaScene/itemDust 400", "drag SpaScene/soap SpaScene/itemFoam 400");
		Assert.True(Alpha("SpaScene/itemFoam") >= 1f);
		Assert.False(At("SpaScene/towel").activeSelf);
		// The rinse drag crosses two targets, and the towel appears only once the water does.
		Run("drag SpaScene/shower SpaScene/itemFoam,SpaScene/itemWater 400");
		Assert.True(Alpha("SpaScene/itemFoam") <= 0f);
		Assert.True(Alpha("SpaScene/itemWater") >= 1f);
		Assert.True(At("SpaScene/towel").activeSelf);
		// Cream stays disabled until the towel dries the water, after which the towel's collider
		// turns off.
		Assert.False(Get<BoxCollider>("SpaScene/creamBrush").enabled);
		Run("drag SpaScene/towel SpaScene/itemWater 400");
		Assert.True(Alpha("SpaScene/itemWater") <= 0f);
		Assert.True(Get<BoxCollider>("SpaScene/creamBrush").enabled);
		Assert.False(Get<BoxCollider>("SpaScene/towel").enabled);
	}

	[Fact]
	public void ADailyLockedFruitShowsTheDailyMessageAndALockedOneOpensTheStore() {
		OpenSpa();
		// Fruit 2 carries the daily lock mark and only shows the daily message, while fruit 3
		// carries the lock mark and opens the store; Next stays hidden in both cases.
		Assert.True(Get<Decoration>("SpaScene/fruitArray/2").dailyLockMark.activeSelf);
		Run("click SpaScene/fruitArray/2", "wait 1.1");
		Assert.True(At("DailyBonus/message").activeSelf);
		Assert.False(Shown("StoreScene"));
		Assert.False(At("SpaScene/btnNext").activeSelf);
		Assert.True(Get<Decoration>("SpaScene/fruitArray/3").lockMark.activeSelf);
		Run("click SpaScene/fruitArray/3", "wait 1.1");
		Assert.True(Shown("StoreScene"));
		Assert.False(At("SpaScene/btnNext").activeSelf);
	}
}
