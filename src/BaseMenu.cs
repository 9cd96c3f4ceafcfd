/*
 * Base for menu screens: holds the screen's GameState and popup flag, and by default pops the top
 * menu off MenuManager when back is pressed.
 */
using UnityEngine;

public class BaseMenu : MonoBehaviour {
	public GameManager.GameState state;
	public bool isPopup = false;
	
	public virtual void BackBtnPressed() {
		Singleton<MenuManager>.Instance.PopMenu();
	}
	
	public void MenuWillAppear() {
	}
	
	public void MenuDidAppear() {
	}
	
	public void MenuWillDisappear() {
	}
	
	public void MenuDidDisappear() {
	} 
}
