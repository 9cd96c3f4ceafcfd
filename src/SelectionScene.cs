using UnityEngine;
/// <summary>
/// This Scene present on girl selection screen after make up screen.
/// Providing next,back Buttons and sets up selection effect.
/// </summary>
public class SelectionScene:BaseMenu{
	public GameObject particles;
	public GameObject controlBtn;
	public GameObject girlOne;
	public GameObject girlTwo;

	bool itemSelected;

	// Use this for initialization
	void Start () {
		AdsManager.setStateChange (eGameStates.MAINMENU);
	}

	void OnEnable(){
		// Cleared every time this menu is shown, so each visit allows one new selection.
		itemSelected = false;
		particles.gameObject.GetComponent<ParticleEmitter>().emit = true;
		girlOne.transform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
		girlTwo.transform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
		girlOne.GetComponent<TweenPosition> ().PlayForward ();
		girlTwo.GetComponent<TweenPosition> ().PlayForward ();
		controlBtn.GetComponent<TweenPosition>().PlayForward();
		UniversalAnalytics.LogScreenView ("SelectionScene");
	}

	// Check to handle back button press.
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// Reverses the tweens and drops a pending move to the spa before the home menu is pushed.
			ResetScene ();
			CancelInvoke("NextButtonPressed");
			Singleton<MenuManager>.Instance.PushMenu (GameManager.GameState.HomeScene);
		}
	}

	// Handles girl selection and next scene transition.
	// Allows only one selection.
	public void SelectionItemClicked(GameObject item){
		Decoration obj = item.GetComponent<Decoration> ();
		// Further clicks are ignored until the menu is shown again or reset.
		if(!itemSelected){
			ResetScene ();
			itemSelected = true;
			Debug.Log(""+obj.name+": "+obj.imageName);
			UniversalAnalytics.LogEvent("GamePlay","Selection","Girl_"+obj.id,1);
			Singleton<GameManager>.Instance.SetSelectedGirlPath(obj.imageName);
			// The 1.1 second delay lets the girls and control button slide out before the spa
			// scene is pushed.
			Invoke("NextButtonPressed",1.1f);
		}
	}

	// Moves scen ahead to spa scene.
	public void NextButtonPressed(){
		// Particles are stopped and cleared so they do not stay on screen after the scene changes.
		particles.gameObject.GetComponent<ParticleEmitter>().emit = false;
		particles.gameObject.GetComponent<ParticleEmitter>().ClearParticles();
		Singleton<MenuManager>.Instance.PushMenu (GameManager.GameState.SpaScene);
		Debug.Log ("Next Pressed");
	}

	// Invoked before scene change.
	public void ResetScene(){
		itemSelected = false;
		controlBtn.GetComponent<TweenPosition>().PlayReverse();
		girlOne.GetComponent<TweenPosition>().PlayReverse();
		girlTwo.GetComponent<TweenPosition>().PlayReverse();

	}
}
