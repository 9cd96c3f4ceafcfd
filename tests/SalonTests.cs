/*
 * Exercises the make-up salon, which the constructor reaches by choosing girlOne and running the
 * whole spa treatment. The tests cover the four tool steps (lipstick, blush, eye shadow and
 * hairstyle) with a Next button that appears only once all are done, locked and daily-locked
 * items, side-button colliders while a tool is half applied, tool colours chosen by item index,
 * and the blink loop. NextShown reads only the btnNext object's own active flag.
 */
using UnityEngine;
using Xunit;

public class SalonTests : SceneTest {
	public SalonTests() {
		OpenSalon();
	}

	static bool NextShown { get { return At("MekeUpScene/btnNext").activeSelf; } }

	[Fact]
	public void AllFourStepsShowNextAndTheFinalSceneLeadsBackToSelection() {
		Assert.True(Shown("MekeUpScene"));
		// Cheers are counted relative to the ones the spa has already played.
		int cheers = Count("audio: audioArray");
		// A drag of 400 fully applies the lipstick: alpha reaches 1, and item 0 maps to the
		// texture lipstick1 under girl1's path.
		Run("click MekeUpScene/lipstickArray/0", "drag MekeUpScene/lipstickBrush MekeUpScene/lipstickEffect 400");
		Assert.True(Get<AnimatedAlpha>("MekeUpScene/lipstickEffect").alpha >= 1f);
		Assert.Equal("Girls/girl1/lipstick/lipstick1", Get<UITexture>("MekeUpScene/lipstickEffect").mainTexture.name);
		Run("click MekeUpScene/btnBlushOn", "click MekeUpScene/blushOnArray/0", "drag MekeUpScene/blushStick MekeUpScene/blushEffect 400");
		Run("click MekeUpScene/btnEyeShadow", "click MekeUpScene/eyeshadowArray/0", "drag MekeUpScene/eyeshadowBrush MekeUpScene/eyeshadowEffect 400");
		Assert.True(Get<AnimatedAlpha>("MekeUpScene/eyeshadowEffect").alpha >= 1f);
		// Each of the three finished tools plays exactly one cheer.
		Assert.Equal(cheers + 3, Count("audio: audioArray"));
		// Next stays hidden until the hairstyle step is also done.
		Assert.False(NextShown);
		// Picking hairstyle 1 first shows a sample hair; within 1.1 s the real hairStyle texture
		// becomes hair2, the sample hides and Next appears.
		Run("click MekeUpScene/btnHairstyle", "click MekeUpScene/hairstyleArray/1");
		Assert.True(At("MekeUpScene/sampleHair").activeSelf);
		Assert.False(NextShown);
		Run("wait 1.1");
		Assert.Equal("MakeUp/HairStyle/hair2", Get<UITexture>("MekeUpScene/hairStyle").mainTexture.name);
		Assert.False(At("MekeUpScene/sampleHair").activeSelf);
		Assert.True(NextShown);
		Run("click MekeUpScene/btnNext");
		Assert.False(NextShown);
		// Next logs an ad request at once; the final panel replaces the make-up panel between 0.7
		// and 0.8 s later.
		Assert.Contains("ads: GAMEOVER", Output);
		Run("wait 0.7");
		Assert.False(At("MekeUpScene/FinalPanel").activeSelf);
		Run("wait 0.1");
		Assert.True(At("MekeUpScene/FinalPanel").activeSelf);
		Assert.False(At("MekeUpScene/MakeUpPanel").activeSelf);
		Assert.Contains("audio: celebration", Output);
		Assert.True(Get<TweenRotation>("MekeUpScene/finalBg").enabled);
		Run("click MekeUpScene/btnCamera");
		Assert.True(At("MekeUpScene/whiteLayer").activeSelf);
		Assert.Contains("analytics: event Engagement/Button/Camera/1", Output);
		Run("click MekeUpScene/btnNextPrincess");
		Assert.True(Shown("SelectionScene"));
		Assert.False(Shown("MekeUpScene"));
	}

	[Fact]
	public void ALockedItemOpensTheStoreOverTheSalonAndADailyOneTheMessage() {
		Run("click MekeUpScene/lipstickArray/0", "drag MekeUpScene/lipstickBrush MekeUpScene/lipstickEffect 400");
		// Item 2 is daily-locked and only shows the daily message; item 3 is locked and opens the
		// store as a popup while the salon stays shown.
		Run("click MekeUpScene/lipstickArray/2");
		Assert.True(At("DailyBonus/message").activeSelf);
		Assert.False(Shown("StoreScene"));
		Run("click MekeUpScene/lipstickArray/3");
		Assert.True(Shown("StoreScene"));
		Assert.True(Shown("MekeUpScene"));
		// After the store closes, the applied lipstick and the lipstick grid are unchanged, and
		// the salon screen was logged only once.
		Run("click StoreScene/btnClose", "wait 1");
		Assert.False(Shown("StoreScene"));
		Assert.True(Get<AnimatedAlpha>("MekeUpScene/lipstickEffect").alpha >= 1f);
		Assert.True(At("MekeUpScene/gridLipstick").activeSelf);
		Assert.Equal(1, Count("analytics: screen MakeUpScene"));
	}

	[Fact]
	public void TheSideButtonsAndNextDontRespondWhileAToolIsApplied() {
		// A drag of 50 leaves the blush half applied, which turns off the side buttons' colliders,
		// so the click is refused and the blush grid stays.
		Run("click MekeUpScene/btnBlushOn", "click MekeUpScene/blushOnArray/0", "drag MekeUpScene/blushStick MekeUpScene/blushEffect 50");
		Run("click MekeUpScene/btnLipstick");
		Assert.Contains("refused: MekeUpScene/btnLipstick has its collider off", Output);
		Assert.True(At("MekeUpScene/gridBlushOn").activeSelf);
		Run("drag MekeUpScene/blushStick MekeUpScene/blushEffect 400", "click MekeUpScene/btnLipstick",
			"click MekeUpScene/lipstickArray/0", "drag MekeUpScene/lipstickBrush MekeUpScene/lipstickEffect 400",
			"click MekeUpScene/btnEyeShadow", "click MekeUpScene/eyeshadowArray/0", "drag MekeUpScene/eyeshadowBrush MekeUpScene/eyeshadowEffect 400",
			"click MekeUpScene/btnHairstyle", "click MekeUpScene/hairstyleArray/0", "wait 1.1");
		Assert.True(NextShown);
		// Choosing a new eye-shadow colour and half applying it turns off Next's collider as well.
		Run("click MekeUpScene/btnEyeShadow", "click MekeUpScene/eyeshadowArray/1", "drag MekeUpScene/eyeshadowBrush MekeUpScene/eyeshadowEffect 50", "click MekeUpScene/btnNext");
		Assert.Contains("refused: MekeUpScene/btnNext has its collider off", Output);
		Assert.True(At("MekeUpScene/MakeUpPanel").activeSelf);
	}

	[Fact]
	public void AToolsColourComesFromItsItemsId() {
		MekeUpScene salon = Get<MekeUpScene>("MekeUpScene");
		Run("click MekeUpScene/lipstickArray/1");
		// Each tool sprite takes its colour from the salon's array at the item's index; eye shadow
		// uses the array named color.
		Assert.Equal(salon.lipstickColor[1], Get<UISprite>("MekeUpScene/lipstickUpper").color);
		Run("click MekeUpScene/btnBlushOn", "click MekeUpScene/blushOnArray/1");
		Assert.Equal(salon.blushOnColors[1], Get<UISprite>("MekeUpScene/blushColor").color);
		Run("click MekeUpScene/btnEyeShadow", "click MekeUpScene/eyeshadowArray/0");
		Assert.Equal(salon.color[0], Get<UISprite>("MekeUpScene/eyeshadowColor").color);
		Assert.NotEqual(salon.color[0], salon.color[1]);
		// Escape from the salon goes back to the spa.
		Run("key Escape");
		Assert.True(Shown("SpaScene"));
		Assert.False(Shown("MekeUpScene"));
	}

	[Fact]
	public void TheGirlBlinksInTheSalonUntilTheEyeShadowStopsIt() {
		GameObject blink = At("MekeUpScene/blink");
		AssertBlinks(blink);
		Run("key Escape");
		// Going back flags the spa as visited and repeating the treatment flags the salon, so the
		// blink is checked again on this second entry.
		Assert.True(Singleton<GameManager>.Instance.isSpaSceneActivated);
		FinishSpa();
		Assert.True(Singleton<GameManager>.Instance.isMakeUpSceneActivated);
		AssertBlinks(blink);
		// Even a one-unit eye-shadow drag stops the blink for the next 300 frames.
		Run("click MekeUpScene/btnEyeShadow", "click MekeUpScene/eyeshadowArray/0", "drag MekeUpScene/eyeshadowBrush MekeUpScene/eyeshadowEffect 1");
		for (int i = 0; i < 300; i++) {
			Engine.Step();
			Assert.False(blink.activeSelf);
		}
	}
}
