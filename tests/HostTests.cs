/*
 * Drives a freshly built host through text commands (clicks, keys, drags, drops and timed waits)
 * and checks the menu flow from home through selection, spa and store, plus how the salon handles
 * drops. Each test starts from a new host, so state such as the selected girl or a pending
 * transition never carries over. Assertions read active flags, components and the printed log,
 * where analytics, ads, audio and refused input appear as text lines.
 */
using UnityEngine;
using Xunit;

public class HostTests : SceneTest {
	[Fact]
	public void StartShowsHome() {
		Assert.True(Shown("HomeScene"));
		Assert.Same(Get<HomeScene>("HomeScene"), HomeScene.Instance);
		// At start only the home screen is active; every other menu and the quit popup begin
		// hidden.
		foreach (string menu in new[] { "SelectionScene", "SpaScene", "MekeUpScene", "StoreScene", "QuitPopUp" }) Assert.False(Shown(menu));
	}

	[Fact]
	public void EscapeOpensTheQuitPopupOnceAndItClosesOrQuits() {
		// The second Escape half a second later leaves the popup open, so Escape opens it once
		// rather than toggling it.
		Run("key Escape", "wait 0.5", "key Escape");
		Assert.True(Shown("QuitPopUp"));
		Assert.True(Shown("HomeScene"));
		// Closing animates out: the popup is still shown at 0.7 s and gone by 0.8 s.
		Run("click QuitPopUp/btnClose", "wait 0.7");
		Assert.True(Shown("QuitPopUp"));
		Run("wait 0.1");
		Assert.False(Shown("QuitPopUp"));
		// A double click on close during the animation must not disturb the stack; home is still
		// shown afterwards.
		Run("key Escape", "click QuitPopUp/btnClose", "click QuitPopUp/btnClose", "wait 1");
		Assert.True(Shown("HomeScene"));
		Run("key Escape");
		Assert.True(Shown("QuitPopUp"));
		Run("click QuitPopUp/btnQuit");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void PlayOpensSelectionAndAGirlOpensTheSpaWithHerImages() {
		Run("click HomeScene/btnPlay");
		Assert.True(Shown("SelectionScene"));
		Assert.False(Shown("HomeScene"));
		Assert.True(Get<ParticleEmitter>("SelectionScene/particles").emit);
		Assert.Contains("analytics: screen SelectionScene", Output);
		Assert.Contains("ads: MAINMENU", Output);
		// The pick is delayed: the spa is not yet shown at 1 s but is by 1.2 s.
		Run("click SelectionScene/girlTwo", "wait 1");
		Assert.False(Shown("SpaScene"));
		Run("wait 0.2");
		Assert.True(Shown("SpaScene"));
		Assert.Contains("analytics: event GamePlay/Selection/Girl_2/1", Output);
		// The body, eyes and blink textures all derive from the selected girl's path, e.g.
		// "Girls/girl2" plus "/eyes".
		Assert.Equal("Girls/girl2", Singleton<GameManager>.Instance.GetSelectedGirlPath());
		Assert.Equal("Girls/girl2", Get<UITexture>("SpaScene/body").mainTexture.name);
		Assert.Equal("Girls/girl2/eyes", Get<UITexture>("SpaScene/eyes").mainTexture.name);
		Assert.Equal("Girls/girl2/blink", Get<UITexture>("SpaScene/blink").mainTexture.name);
	}

	[Fact]
	public void EscapeOnSelectionGoesHome() {
		Run("click HomeScene/btnPlay", "key Escape");
		Assert.True(Shown("HomeScene"));
		Assert.False(Shown("SelectionScene"));
		// Escape while the pick is pending cancels it: after 1.2 s home is shown and the spa never
		// appeared.
		Run("click HomeScene/btnPlay", "click SelectionScene/girlOne", "key Escape", "wait 1.2");
		Assert.True(Shown("HomeScene"));
		Assert.False(Shown("SpaScene"));
	}

	[Fact]
	public void ASecondTapOnAGirlWhileTheFirstIsPendingChangesNothing() {
		// While girlOne's transition is pending, the tap on girlTwo is ignored: the path stays
		// girl1 and only one selection event is logged.
		Run("click HomeScene/btnPlay", "click SelectionScene/girlOne", "click SelectionScene/girlTwo", "wait 1.2");
		Assert.Equal("Girls/girl1", Singleton<GameManager>.Instance.GetSelectedGirlPath());
		Assert.Equal(1, Count("analytics: event GamePlay/Selection"));
		// Escape from the spa goes back one level, to selection.
		Run("key Escape");
		Assert.True(Shown("SelectionScene"));
		Assert.False(Shown("SpaScene"));
	}

	[Fact]
	public void TheStoreBouncesInAsksBillingAndClosesLeavingTheSpaAsItWas() {
		OpenSpa();
		// Fruit index 3 is locked, so tapping it opens the store as a popup over the spa.
		Run("click SpaScene/fruitArray/3");
		Assert.True(Shown("StoreScene"));
		// The item grid's tween starts only after a delay of at most 1.1 s.
		Assert.False(Get<TweenPosition>("StoreScene/itemGrid").enabled);
		Run("wait 1.1");
		Assert.True(Get<TweenPosition>("StoreScene/itemGrid").enabled);
		foreach (string button in new[] { "btnUnlockAll", "btnBlushOn", "btnEyeFruit", "btnEyeShade", "btnHairStyle", "btnLipstick", "btnAdsFree", "btnRestore" }) {
			Run("click StoreScene/" + button);
		}
		// Six product buttons each print an unpaid line; ads-free and restore print only their own
		// lines.
		Assert.Equal(6, Count(" unpaid"));
		Assert.Contains("AdsFreeClicked, Todo", Output);
		Assert.Contains("RestoreClicked, Todo", Output);
		// No purchase completes, so only the fruit whose image is fruit4 reads as locked and all
		// others read as unlocked.
		Assert.All(Singleton<GameManager>.Instance.FruitList, item => Assert.True(((Decoration)item).isLocked == (item.imageName == "fruit4")));
		Run("click StoreScene/btnClose", "wait 0.7");
		Assert.True(Shown("StoreScene"));
		Run("wait 0.1");
		Assert.False(Shown("StoreScene"));
		Assert.True(Shown("SpaScene"));
		// Closing a popup does not log the screen below again: one spa screen event in total, and
		// the shower collider is still on.
		Assert.Equal(1, Count("analytics: screen SpaScene"));
		Assert.True(Get<BoxCollider>("SpaScene/shower").enabled);
		// Reopening the store and double-clicking close still lands on the spa.
		Run("click SpaScene/fruitArray/3", "wait 1.1", "click StoreScene/btnClose", "click StoreScene/btnClose", "wait 1");
		Assert.True(Shown("SpaScene"));
	}

	[Fact]
	public void StorePagingSpringsOnePageAndClampsAtBothEnds() {
		OpenSpa();
		Run("click SpaScene/fruitArray/3", "wait 1.1");
		UIPanel panel = Get<UIPanel>("StoreScene/scrollMenu");
		// One Next scrolls a page of 400 units: the panel moves to x = -400 while its clip offset
		// moves to +400, equal and opposite.
		Run("click StoreScene/btnNext", "wait 2");
		Assert.Equal(-400f, panel.transform.localPosition.x, 2);
		Assert.Equal(400f, panel.clipOffset.x, 1);
		// A second Next is clamped at the last page.
		Run("click StoreScene/btnNext", "wait 2");
		Assert.Equal(-400f, panel.transform.localPosition.x, 2);
		// Two Previous steps clamp at the first page, back to 0.
		Run("click StoreScene/btnPrevious", "wait 2", "click StoreScene/btnPrevious", "wait 2");
		Assert.Equal(0f, panel.transform.localPosition.x, 2);
		Assert.Equal(0f, panel.clipOffset.x, 1);
	}

	[Fact]
	public void ADroppedItemPlacesACopyOnTheSurfaceAndIsDestroyed() {
		GameObject item = At("MekeUpScene/dragItem");
		Transform surface = At("MekeUpScene/dropSurface").transform;
		Run("drop MekeUpScene/dragItem MekeUpScene/dropSurface");
		// Unity's overloaded == reports a destroyed object as null, so this checks that the
		// dragged item was destroyed.
		Assert.True(item == null);
		Assert.Equal(1, surface.childCount);
		Transform placed = surface.GetChild(0);
		Assert.Equal("placedItem", placed.name);
		// The copy sits at the surface's x, with the y and z rotation components checked to three
		// places.
		Assert.Equal(surface.position.x, placed.position.x);
		Assert.Equal(0.7071f, placed.rotation.y, 3);
		Assert.Equal(-0.7071f, placed.rotation.z, 3);
		Assert.Contains("Lipstick Collidre True", Output);
	}

	[Fact]
	public void AnItemDroppedOnNoSurfaceGoesBack() {
		Transform item = At("MekeUpScene/dragItem").transform;
		// "-" stands for a drop with no target surface.
		Run("drop MekeUpScene/dragItem -");
		// The item snaps back to local x = -300 under FinalPanel, and nothing is added to the
		// surface.
		Assert.Equal(-300f, item.localPosition.x);
		Assert.Same(At("MekeUpScene/FinalPanel").transform, item.parent);
		Assert.Equal(0, At("MekeUpScene/dropSurface").transform.childCount);
	}

	[Fact]
	public void TheShowerSpraysWhilePressed() {
		OpenSpa();
		Run("drag SpaScene/shower SpaScene/itemDust 2");
		string output = Output;
		int on = output.IndexOf("particles showerParticles: on");
		// The log must show the shower particles turning on and later off during one press, and
		// the emitter must be off afterwards.
		Assert.True(on >= 0 && output.IndexOf("particles showerParticles: off") > on);
		Assert.False(Get<ParticleEmitter>("SpaScene/showerParticles").emit);
	}

	[Fact]
	public void TheGirlBlinksUntilAStepStopsIt() {
		OpenSpa();
		GameObject blink = At("SpaScene/blink");
		// The blink keeps its loop timing on first entry and again after going back to selection
		// and picking girlOne.
		AssertBlinks(blink);
		Run("key Escape", "click SelectionScene/girlOne", "wait 1.2");
		AssertBlinks(blink);
		// Picking the eye fruit stops the blink: the blink object stays inactive for all of the
		// next 300 frames.
		Run("click SpaScene/fruitArray/0");
		for (int i = 0; i < 300; i++) {
			Engine.Step();
			Assert.False(blink.activeSelf);
		}
	}
}
