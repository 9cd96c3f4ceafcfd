using System;
using UnityEngine;
// This class basically handles all the logic in make up scene like
// pasting/showing items in decoration panel.
// and enabling/disabling UI.
// and showing the final scene.
public class MekeUpScene:BaseMenu{
	#region colors
	/// <summary>
	/// Eye shadow colours, indexed by a decoration's id minus one, so id 1 picks element 0.
	/// </summary>
	public Color[] color;
	/// <summary>
	/// Lip colours for the upper lip sprite, indexed by a lipstick's id minus one, so each lipstick
	/// id needs an entry.
	/// </summary>
	public Color[] lipstickColor;
	private Color currentColor;
	#endregion

	#region gameobjects
	public GameObject scrollView;

	public GameObject gridBlushOn,gridLipstick,gridEyeShadow;
	public GameObject gridHairstyles;

	public GameObject blink;


	public GameObject blushStick;
	public GameObject blushColor;
	public GameObject blushEffect;


	public GameObject hairStyle;
	public GameObject sampleHair;

	public GameObject eyeshadowBrush;
	public GameObject eyeshadowColor;
	public GameObject eyeshadowEffect;


	public GameObject lipstickEffect;
	public GameObject btnNext;

	public GameObject MakeUpPanel;
	public GameObject FinalPanel;


	public GameObject btnControl;

	public GameObject buttons;

	public GameObject whiteLayer;

	// Right side buttons.
	public GameObject btnLipstick;

	public GameObject progressBar;
	public GameObject lipstickBrush,lipGesture,eyeGesture,blushGesture;
		
	public GameObject finalBg;
	public GameObject lipstickUpper;

	public GameObject bottomWindow;
	public GameObject dress;
	#endregion


	// Different Item list UI GameObjects.
	public GameObject[] blushOnArray,lipstickArray,hairstyleArray,eyeshadowArray,btnsArray;
	public AudioClip[] audioArray;
	/// <summary>
	/// Blush colours, indexed by a blush item's id minus one; an id of 0 or above the length
	/// throws.
	/// </summary>
	public Color[] blushOnColors;
	public AudioClip celebration;

	#region booleans
	bool hairSet;
	bool eyeGestureShown,lipGestureShown,blushGestureShown;
	bool lipstickPasted;
	bool blushOnPasted;
	bool eyeshadowPasted;
	bool showNextBtn;
	bool stopBlinking;
	#endregion

	private GameObject currentBtn;
	private GameObject currentGrid;
		
	/// <summary>
	/// Set in Start, so it stays null until this menu has been started once.
	/// </summary>
	private static MekeUpScene instance;
	public static MekeUpScene Instance{
		get{
			return instance;
		}
		set{
			instance = value;
		}
	}

	void Start () {
		instance = this;
		RefreshPanel ();
	}

	// Apply GameState data on Different UI panels.
	public void RefreshPanel(){
		// Each UI array must be at least as long as its data list, since the loop indexes both up
		// to the data length.
		applyGameStateOnUIList (ref blushOnArray, Singleton<GameManager>.Instance.BlushOnList);
		applyGameStateOnUIList (ref lipstickArray, Singleton<GameManager>.Instance.LipstickList);
		applyGameStateOnUIList (ref hairstyleArray, Singleton<GameManager>.Instance.HairStyleList);
		applyGameStateOnUIList (ref eyeshadowArray, Singleton<GameManager>.Instance.EyeshadowList);
	}

	// Genralised logic for Every UI panel.
	private void applyGameStateOnUIList(ref GameObject[] gameObjects, BaseItem[] dataArray){
		// Null slots in the UI array are skipped, but the data array still sets the count.
		for (int i = 0; i < dataArray.Length; i++) {
			if (gameObjects [i] != null) {
				Decoration cachedDeco = gameObjects [i].GetComponent<Decoration> ();
				// The cast throws if a data entry is not a Decoration.
				Decoration itemData = (Decoration)dataArray [i];
				// Copies the saved item state into the scene's Decoration before the sprite and
				// button images are set from it.
				itemData.makeClone (ref cachedDeco);
				cachedDeco.GetComponent<UISprite> ().spriteName = itemData.imageName;
				cachedDeco.GetComponent<UISprite>().MakePixelPerfect();
				cachedDeco.GetComponent<UIButton> ().normalSprite = itemData.imageName;
				cachedDeco.applyUIChanges ();
			}
		}
	}

	// Invoked to blink character eyes.
	void BlinkEye(){
		blink.SetActive (false);
		// BlinkEye and StopBlinking call each other through Invoke, so the eyes open for 2.2 to
		// 3.5 seconds and close for 0.4 seconds until stopBlinking is set.
		if (!stopBlinking) {
			float random = UnityEngine.Random.Range (2.2f, 3.5f);
			Invoke ("StopBlinking", random);
		}
	}

	// Invoked to blink character eyes.
	void StopBlinking(){
		if (!stopBlinking) {
			blink.SetActive(true);
			Invoke ("BlinkEye", 0.4f);
		} else {
			// Keeps the blink overlay hidden once blinking has been stopped.
			blink.SetActive (false);
		}
	}

	// Sets up UI each time it gets activated.
	void OnEnable(){
		// Runs every time the menu is shown, so all progress flags go back to their start state on
		// each visit.
		SetUI ();
		Singleton<GameManager>.Instance.MakeUpSceneAtivated(true);
		UniversalAnalytics.LogScreenView("MakeUpScene");
	}

	// Handles back button input on android.
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// Tweens are reset before the menu is popped so the scene starts in its start layout
			// the next time it is shown.
			ResetScene ();
			Singleton<MenuManager>.Instance.PopMenu ();
		}
	}

	// Resets the pasted state of the named item and enables/disables the button colliders.
	public void SetBtnsColliders (bool enable, string name){
		// Names other than these three only change the colliders.
		switch (name) {
		case "lipstick":
			lipstickPasted = false;
			break;
			
		case "blushOn":
			blushOnPasted = false;
			break;
			
		case "eyeShadow":
			eyeshadowPasted = false;
			break;
			
		default:
			break;
		}

		// Disabling these colliders stops the next button and the side buttons taking clicks while
		// a tool is being applied.
		btnNext.GetComponent<BoxCollider> ().enabled = enable;

		foreach (GameObject item in btnsArray) {
			item.GetComponent<BoxCollider> ().enabled = enable;
		}
	}

	// Enables different UI animations and items according to first state.
	void SetUI(){
		hairSet = false;
		stopBlinking = false;
		lipstickPasted = false;
		blushOnPasted = false;
		showNextBtn = false;
		eyeshadowPasted = false;
		currentBtn = btnLipstick;
		eyeGestureShown = false;
		blushGestureShown = false;
		lipGestureShown =false;

		// An empty name clears no pasted flag and only turns the colliders back on.
		SetBtnsColliders (true, string.Empty);
		btnNext.SetActive (false);
		bottomWindow.GetComponent<TweenPosition> ().PlayForward ();
		buttons.GetComponent<TweenPosition> ().PlayForward ();
		// All three gestures are hidden here, since lipGestureShown was just set to false.
		lipGesture.SetActive (lipGestureShown);
		eyeGesture.SetActive (lipGestureShown);
		blushGesture.SetActive (lipGestureShown);
		// The lipstick button starts out highlighted because the lipstick grid opens first.
		currentBtn.transform.localScale = new Vector3 (1.1f, 1.1f, 1.1f);
		FinalPanel.SetActive (false);
		MakeUpPanel.SetActive (true);
		currentGrid = gridLipstick;
		currentGrid.GetComponent<TweenPosition> ().PlayForward ();
		// Starts the blink loop, dropping one still pending from an earlier visit; the flags above
		// must be reset first or it would stop at once.
		CancelInvoke ("BlinkEye");
		CancelInvoke ("StopBlinking");
		BlinkEye ();
		progressBar.GetComponent<UIProgressBar> ().value = 0;
		progressBar.GetComponent<TweenPosition>().PlayReverse ();
		currentGrid.SetActive (true);
		blushEffect.GetComponent<AnimatedAlpha> ().alpha = 0;
		eyeshadowEffect.GetComponent<AnimatedAlpha> ().alpha = 0;
		lipstickEffect.GetComponent<AnimatedAlpha> ().alpha = 0;
		// The girl always starts with the default hair, whatever was chosen on an earlier visit.
		string path = "MakeUp/HairStyle/default-hair";
		Texture2D texture = Resources.Load (path) as Texture2D;
		hairStyle.GetComponent<UITexture> ().mainTexture = texture;
		hairStyle.GetComponent<UITexture> ().MakePixelPerfect ();

		// The dress texture comes from the GameManager's current choice, so it has to be set
		// before this menu is shown.
		path = Singleton<GameManager>.Instance.GetDressPath ();
		texture = Resources.Load (path) as Texture2D;
		dress.GetComponent<UITexture> ().mainTexture = texture;
		dress.GetComponent<UITexture> ().MakePixelPerfect ();
		dress.SetActive (true);

		gridLipstick.GetComponent<TweenPosition> ().PlayForward ();
	}

	// Resets current state of different items in scene like position, alpha, activeness.
	public void ResetScene(){
		Singleton<GameManager>.Instance.MakeUpSceneAtivated(false);
		FinalPanel.SetActive (false);
		finalBg.GetComponent<TweenScale> ().ResetToBeginning ();
		finalBg.GetComponent<TweenRotation> ().ResetToBeginning ();
		MakeUpPanel.SetActive (true);
		// currentGrid must already be set, which happens in SetUI, or this throws.
		currentGrid.GetComponent<TweenPosition> ().ResetToBeginning ();
		bottomWindow.GetComponent<TweenPosition>().ResetToBeginning();
		gridLipstick.GetComponent<TweenPosition>().ResetToBeginning ();
		lipstickBrush.GetComponent<TweenPosition>().ResetToBeginning ();
		blushStick.GetComponent<TweenPosition>().ResetToBeginning ();
		eyeshadowBrush.GetComponent<TweenPosition>().ResetToBeginning ();
		currentGrid.SetActive (false);
		buttons.GetComponent<TweenPosition>().ResetToBeginning ();
	}

	// Enables different items and applies animations by current state.
	public void DecorationBtnClick(GameObject item){
		// Shrinks the previous button back to normal size before the new one is scaled up.
		currentBtn.transform.localScale = Vector3.one;
		currentBtn = item;

		// Any tool still on screen from the last section is sent back and hidden.
		blushStick.GetComponent<TweenPosition>().ResetToBeginning ();
		eyeshadowBrush.GetComponent<TweenPosition>().ResetToBeginning ();
		lipstickBrush.GetComponent<TweenPosition>().ResetToBeginning ();
		blushStick.SetActive (false);
		eyeshadowBrush.SetActive (false);
		lipstickBrush.SetActive (false);

		currentBtn.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
		string btnName = item.transform.name;
		currentGrid.SetActive (false);
		currentGrid.GetComponent<TweenPosition> ().ResetToBeginning ();
			
		// Scrolls the item list back to the top so the new grid starts at its first item.
		scrollView.GetComponent<UIPanel> ().clipOffset = new Vector2 (0f, 0f);
		scrollView.transform.localPosition = new Vector3 (0f, -400f, 0f);
			
		// A button name not listed here leaves currentGrid on the grid that was just hidden, and
		// that grid is then shown again.
		switch (btnName) {
		case "btnBlushOn":
			currentGrid = gridBlushOn;
			break;
		case "btnEyeShadow":
			currentGrid = gridEyeShadow;
			break;
		case "btnHairstyle":
			currentGrid = gridHairstyles;
			break;
		case "btnLipstick":
			currentGrid = gridLipstick;
			break;

		default:
			break;
		}
		currentGrid.SetActive (true);
		currentGrid.GetComponent<TweenPosition> ().PlayForward ();
	}

	// When Blushon is selected its checks for locks and shows stick and applies blush on effect.
	public void BlushOnBtnClick(GameObject item){
		Decoration data = item.GetComponent<Decoration> ();
		bool dailyLock = data.isDailyLocked;
		bool locked = data.isLocked;
		// Daily-locked items show the daily bonus message, store-locked items open the store, and
		// either lock stops the item from being applied.
		bool canApply = true;
		if(dailyLock){
			canApply = false;
			DailyBonus.Instance.showPlayDailyMessage();
		}
		if (locked) {
			canApply = false;
			Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.StoreScene);
		}
		if (canApply) {
			int index = int.Parse (data.id);
			// If the id is not a number, Parse throws.
			currentColor = blushOnColors [index - 1];
			// Hides the previous blush until the new one is rubbed on.
			blushEffect.GetComponent<AnimatedAlpha> ().alpha = 0;
			blushStick.SetActive (true);
			blushColor.GetComponent<UISprite> ().color = currentColor;
			blushStick.GetComponent<TweenPosition> ().PlayForward ();

			print ("Blush Stick ComeForward");
			string imagePath = "MakeUp/BlushOn/" + data.imageName;
			Texture2D texture = Resources.Load (imagePath) as Texture2D;
			blushEffect.GetComponent<UITexture> ().mainTexture = texture;
			blushEffect.GetComponent<UITexture> ().MakePixelPerfect ();
		}
	}

	// Once todays item is applied as blush on it enables next button.
	public void BlushOnComplete(){
		// The blush effect counts as done only once this is called, not when the colour is picked.
		blushOnPasted = true;
		SetBtnsColliders (true, string.Empty);
		ShowNextButton();

	}

	// Once todays item is applied as eye shadow it enables next button.
	public void EyeshadowComplete(){
		eyeshadowPasted = true;
		SetBtnsColliders (true, string.Empty);
		ShowNextButton ();
	}

	// Shows next button if todays all choosen items are pasted.
	// Otherwise plays a random sound.
	void ShowNextButton(){
		// All four steps have to be done before the next button is shown; until then each finished
		// step plays a random clip.
		showNextBtn = blushOnPasted && eyeshadowPasted && lipstickPasted && hairSet;
		if (!showNextBtn) {
			// Range with int arguments excludes the upper bound, so any clip can be picked; an
			// empty audioArray throws.
			AudioSource.PlayClipAtPoint (audioArray [UnityEngine.Random.Range (0, audioArray.Length)], Vector3.one);
		}
		btnNext.SetActive (showNextBtn);
	}
		
	// Invoked when lipstick decoration button is clicked from right side menu.
	// Applies lipstick on lip effect.
	public void BtnLipstickClick(GameObject item){
		Decoration data = item.GetComponent<Decoration> ();
		bool dailyLock = data.isDailyLocked;
		bool locked = data.isLocked;
		bool canApply = true;
		if(dailyLock){
			canApply = false;
			DailyBonus.Instance.showPlayDailyMessage();
		}
		if (locked) {
			canApply = false;
			Singleton<MenuManager>.Instance.PushMenu (GameManager.GameState.StoreScene);
		}
		if (canApply) {
			int index = int.Parse (data.id);
			// Makes the id zero-based so it can index lipstickColor.
			index--;
			// The lipstick folder comes from the GameManager, unlike blush, eye shadow and hair,
			// which use fixed folders.
			string imagePath = Singleton<GameManager>.Instance.GetLipstickPath() + "/" + data.imageName;
			print ("Lipstick path " + imagePath);
			Texture2D texture = Resources.Load (imagePath) as Texture2D;
			lipstickEffect.GetComponent<UITexture> ().mainTexture = texture;
			lipstickEffect.GetComponent<AnimatedAlpha> ().alpha = 0;
			lipstickBrush.SetActive (true);
			lipstickUpper.GetComponent<UISprite> ().color = lipstickColor [index];
			lipstickEffect.GetComponent<UITexture> ().MakePixelPerfect ();
			lipstickBrush.GetComponent<TweenPosition> ().PlayForward ();
		}
	}
		
	// Called from right side menu hair decoration section buttonds.
	// Shows hair on character.
	public void HairstyleBtnClick(GameObject item){
		Decoration data = item.GetComponent<Decoration> ();
		bool dailyLock = data.isDailyLocked;
		bool locked = data.isLocked;
		bool canApply = true;
		if(dailyLock){
			canApply = false;
			DailyBonus.Instance.showPlayDailyMessage();
		}
		if (locked) {
			canApply = false;
			Singleton<MenuManager>.Instance.PushMenu (GameManager.GameState.StoreScene);
		}
		if (canApply) {
			string imagePath = "MakeUp/HairStyle/" + data.imageName;
			Texture2D texture = Resources.Load (imagePath) as Texture2D;
			sampleHair.GetComponent<UITexture> ().mainTexture = texture;
			sampleHair.GetComponent<UITexture> ().MakePixelPerfect ();
			// The sample hair starts at scale zero and grows in, and the real hair only changes in
			// HairTweenEnded.
			sampleHair.transform.localScale = Vector3.zero;
			// The image name is stored on the sample so HairTweenEnded can load the same texture.
			sampleHair.GetComponent<BaseItem> ().imageName = (data.imageName);
			sampleHair.GetComponent<TweenPosition> ().ResetToBeginning ();
			sampleHair.GetComponent<TweenScale> ().ResetToBeginning ();
			sampleHair.SetActive (true);
			sampleHair.GetComponent<TweenScale> ().PlayForward ();
			sampleHair.GetComponent<TweenPosition>().PlayForward ();
		}
	}
		
	// Invoked when hair tween animation ends. 
	// This is done to prevent hair abrupt visual scaling.
	public void HairTweenEnded(GameObject item){
		string imagePath = "MakeUp/HairStyle/" + item.GetComponent<BaseItem> ().imageName;
		Texture2D texture = Resources.Load (imagePath) as Texture2D;
		hairStyle.GetComponent<UITexture> ().mainTexture = texture;
		hairStyle.GetComponent<UITexture> ().MakePixelPerfect ();
		sampleHair.SetActive (false);
		// Choosing a hair counts as done once its tween has finished.
		hairSet = true;
		ShowNextButton ();
	}
		
	// On items released at any state after being dragged, this method is invoked.
	// Re-enables the item's scale animation if its effect is not pasted yet.
	public void ItemReleased(GameObject item){
		// These switches go by the Unity tag, while DecorationBtnClick goes by the object name.
		string tag = item.transform.tag;
		switch (tag) {
		case "lipstickBottom":
			// Once an effect is pasted, its tool stays still when released.
			if (!lipstickPasted) {
				lipstickBrush.GetComponent<TweenScale>().enabled = true;
			}
			break;
		case "lashStick":
			if (!blushOnPasted) {
				blushStick.GetComponent<TweenScale> ().enabled = true;
			}
			break;
		case "shadowStick":
			if (!eyeshadowPasted) {
				eyeshadowBrush.GetComponent<TweenScale> ().enabled = true;
			}
			break;
		default:
			break;
		}
	}
		
	// Once item is draged by player its instructions gesture gets shown the first time
	// and its scale animation gets stopped.
	public void ItemDragged(GameObject item){
		string tag = item.transform.tag;
		switch (tag) {
		case "lipstickBottom":
			if (!lipGestureShown) {
				lipGestureShown = true;
				lipGesture.SetActive (true);
			}
			// The pulsing scale is stopped while the tool is being dragged.
			lipstickBrush.GetComponent<TweenScale> ().enabled = false;
			break;
		case "shadowStick":
			if (!eyeGestureShown) {
				eyeGestureShown = true;
				eyeGesture.SetActive (true);
			}
			eyeshadowBrush.GetComponent<TweenScale> ().enabled = false;
			break;
		case "lashStick":
			if (!blushGestureShown) {
				blushGestureShown = true;
				blushGesture.SetActive (true);
			}
			blushStick.GetComponent<TweenScale> ().enabled = false;
			break;
		default:
			break;
		}
	}

	// Hides eye shadow gesture message.
	public void HideEyeShadowGesture(){
		// The eyes are kept open so the eye shadow can be seen.
		StopEyeBlinking ();
		eyeGesture.SetActive (false);
	}

	// Hides lipstick gesture message.
	public void HideLipGesture(){
		lipGesture.SetActive (false);
	}

	// Hides blush on gesture message.
	public void HideBlushOnGesture(){
		blushGesture.SetActive (false);
	}
		
	// Handles eye shadow item decoration buttons clicked requests.
	// set up item data and initilizes effect.
	public void EyeShadowClick(GameObject item){
		Decoration data = item.GetComponent<Decoration> ();
		bool dailyLock = data.isDailyLocked;
		bool locked = data.isLocked;
		bool canApply = true;
		if(dailyLock){
			canApply = false;
			DailyBonus.Instance.showPlayDailyMessage();
		}
		if (locked) {
			canApply = false;
			Singleton<MenuManager>.Instance.PushMenu (GameManager.GameState.StoreScene);
		}
		if (canApply) {
			int index = int.Parse (data.id);
			// Same id-minus-one rule as blush, here into the color array.
			currentColor = color [index - 1];
			eyeshadowEffect.GetComponent<AnimatedAlpha> ().alpha = 0;
			eyeshadowColor.GetComponent<UISprite> ().color = currentColor;
			eyeshadowBrush.SetActive (true);
			eyeshadowBrush.GetComponent<TweenPosition> ().PlayForward ();
			string imagePath = "MakeUp/eyeMakeup/" + data.imageName;
			Texture2D texture = Resources.Load (imagePath) as Texture2D;
			eyeshadowEffect.GetComponent<UITexture> ().mainTexture = texture;
			eyeshadowEffect.GetComponent<UITexture> ().MakePixelPerfect ();
		}
	}
		
	// Converts current scene into finale scene.
	public void ConvertToFinalScene(){
		// The ads manager is told the game is over before the final scene appears.
		AdsManager.setStateChange (eGameStates.GAMEOVER);
		buttons.GetComponent<TweenPosition> ().PlayReverse ();
		currentGrid.SetActive (false);
		btnNext.SetActive (false);
		bottomWindow.GetComponent<TweenPosition> ().PlayReverse ();
		// The 0.8 second wait lets the buttons and bottom window slide away before the panels are
		// swapped.
		Invoke ("Converted", 0.8f);
	}

	// Invoked after some to check if ui is hidden then at that time hiding
	// pages and showing final scene.
	void Converted(){
		MakeUpPanel.SetActive (false);
		FinalPanel.SetActive (true);
		AudioSource.PlayClipAtPoint (celebration, Vector3.one);
		finalBg.GetComponent<TweenScale> ().PlayForward ();
			
		finalBg.GetComponent<TweenRotation> ().PlayForward ();
	}
		
	// When camara is clicked from final scene it flashes white screen.
	public void BtnCameraClick(){
		// Only turns the white layer on; whatever uses it afterwards happens elsewhere.
		whiteLayer.SetActive (true);
		UniversalAnalytics.LogEvent ("Engagement", "Button", "Camera", 1);
	}

	// Invoked when next button is clicked to go to a girl selection scene.
	public void BtnNextPrincessClick(){
		// ResetScene also tells the GameManager the make-up scene is no longer active.
		ResetScene ();
		Singleton<MenuManager>.Instance.PushMenu (GameManager.GameState.SelectionScene);
	}
		
	// When lipstick is pressed to lip it shows next button if everyting is done.
	public void LipstickPasted(){
		SetBtnsColliders (true, string.Empty);
		// Unlike the blush and eye shadow callbacks, this sets the flag after the colliders.
		lipstickPasted = true;
		ShowNextButton ();
	}

	// Invoked when eyes are closes to mimic eye shadow.
	public void StopEyeBlinking(){
		// The flag has to be set before calling StopBlinking, so it hides the blink overlay and
		// stops the Invoke loop.
		stopBlinking = true;
		StopBlinking ();
	}
}
