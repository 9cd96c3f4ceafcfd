using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the stack of shown menus. A pushed menu hides the one below unless it is a popup; a popped
/// menu shows the one below again unless it was a popup, which never hid it.
/// </summary>
public class MenuManager : MonoBehaviour {
	public BaseMenu[] menus;
	Stack<BaseMenu> menuStack=new Stack<BaseMenu>();

	void Start(){
		PushMenu(GameManager.GameState.HomeScene);
	}

	public void PushMenu(GameManager.GameState state){
		BaseMenu menu=System.Array.Find(menus, item => item.state==state);
		if(menuStack.Count>0 && !menu.isPopup){
			HideMenu(menuStack.Peek());
		}
		menuStack.Push(menu);
		ShowMenu(menu);
	}

	public void PopMenu(){
		BaseMenu menu=menuStack.Pop();
		HideMenu(menu);
		if(!menu.isPopup && menuStack.Count>0){
			ShowMenu(menuStack.Peek());
		}
	}

	void ShowMenu(BaseMenu menu){
		menu.MenuWillAppear();
		menu.gameObject.SetActive(true);
		menu.MenuDidAppear();
	}

	void HideMenu(BaseMenu menu){
		menu.MenuWillDisappear();
		menu.gameObject.SetActive(false);
		menu.MenuDidDisappear();
	}
}
