using UnityEngine;

/// <summary>
/// Home screen: play opens girl selection, and the back key opens the quit popup once until it is
/// closed.
/// </summary>
public class HomeScene : BaseMenu {
	bool quitPopUpShown;

	static private HomeScene instance;

	static public HomeScene Instance {
		get {return instance;}
		set { instance=value; }
	}

	void Start(){
		instance=this;
	}

	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape) && !quitPopUpShown){
			quitPopUpShown=true;
			Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.QuitPopUp);
		}
	}

	public void BtnPlayClick(){
		Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.SelectionScene);
	}

	// Called when the quit popup or the store closes, so the back key can open the quit popup again.
	public void RemovingQuitPopUp(){
		quitPopUpShown=false;
	}
}
