/*
 * Checks MenuManager's stack on bare objects: three inactive CountingMenu objects, one marked as a
 * popup, are handed to a new manager, and one Engine.Step lets it show home. CountingMenu counts
 * OnEnable calls, which reveals whether a screen was hidden and shown again.
 */
using UnityEngine;
using Xunit;

public class MenuManagerTests {
	class CountingMenu : BaseMenu {
		public int shown;
		void OnEnable() { shown++; }
	}

	readonly MenuManager manager;
	readonly CountingMenu home, selection, store;

	public MenuManagerTests() {
		// Reset first so that no object left from another test is found.
		Engine.Reset();
		manager = new GameObject("MenuManager").AddComponent<MenuManager>();
		home = Menu(GameManager.GameState.HomeScene, false);
		selection = Menu(GameManager.GameState.SelectionScene, false);
		store = Menu(GameManager.GameState.StoreScene, true);
		manager.menus = new BaseMenu[] { home, selection, store };
		Engine.Step();
	}

	static CountingMenu Menu(GameManager.GameState state, bool popup) {
		GameObject go = new GameObject(state.ToString());
		go.SetActive(false);
		CountingMenu menu = go.AddComponent<CountingMenu>();
		menu.state = state;
		menu.isPopup = popup;
		return menu;
	}

	[Fact]
	public void AScreenHidesTheOneBelowAndPoppingShowsItAgain() {
		Assert.True(home.gameObject.activeSelf);
		manager.PushMenu(GameManager.GameState.SelectionScene);
		Assert.False(home.gameObject.activeSelf);
		Assert.True(selection.gameObject.activeSelf);
		manager.PopMenu();
		Assert.False(selection.gameObject.activeSelf);
		Assert.True(home.gameObject.activeSelf);
		// Home was hidden by the pushed screen and enabled again by the pop, so OnEnable ran
		// twice.
		Assert.Equal(2, home.shown);
	}

	[Fact]
	public void APopupLeavesTheScreenBelowAsItWas() {
		manager.PushMenu(GameManager.GameState.StoreScene);
		Assert.True(home.gameObject.activeSelf);
		Assert.True(store.gameObject.activeSelf);
		manager.PopMenu();
		Assert.False(store.gameObject.activeSelf);
		Assert.True(home.gameObject.activeSelf);
		// A popup never disables the screen below, so OnEnable ran only for the first show.
		Assert.Equal(1, home.shown);
	}
}
