// The scene that Unity would load, made in code, with what the scene and NGUI wire there: the fields
// that hold objects, taps and tween ends. Objects are found by address: menu/field, menu/field/index.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Host {
	// '>' starts a menu or other root object: its class, its GameState ('-' for none), 'popup', and
	// components of its own. Then one object a line: name, parent ('.' for the menu's own object), tag
	// ('-' for none), components, and '@Method' where a tap calls the menu's Method. '!' before a name:
	// it starts inactive; '*N' after it: the N items of an array field. 'field=address,...' points a
	// field at objects made elsewhere, 'object.field=address' a field of one of its components.
	const string Layout = @"
> HomeScene HomeScene
btnPlay . - BoxCollider @BtnPlayClick
> QuitPopUp QuitPopUp popup
rootItem . - TweenPosition
btnClose rootItem - BoxCollider @ClosePopUp
btnQuit rootItem - BoxCollider @CloseGame
> SelectionScene SelectionScene
particles . - ParticleEmitter
controlBtn . - TweenPosition
girlOne . - TweenPosition Decoration BoxCollider @SelectionItemClicked
girlTwo . - TweenPosition Decoration BoxCollider @SelectionItemClicked
> SpaScene SpaScene
body . - UITexture
eyes . - UITexture
blink . - UITexture
itemDust . - AnimatedAlpha DustHandler
itemFoam . - AnimatedAlpha SoapHandler
itemWater . - AnimatedAlpha TowelHandler
itemCream . - AnimatedAlpha CreamHandler
itemFruitMask . - AnimatedAlpha MaskHandler
!itemEyeFruit . - TweenScale UITexture
!sampleEyeFruit . - TweenPosition UITexture
progressBar . - UIProgressBar TweenPosition
bubblesParticles . - ParticleEmitter
btnsParticles*5 . - ParticleEmitter
mainButtons . - TweenPosition
shower mainButtons ItemShower BoxCollider TweenScale AudioSource Shower
showerParticles shower - ParticleEmitter
soap mainButtons BtnSoap BoxCollider TweenScale AudioSource
!towel mainButtons BtnTowel BoxCollider TweenScale AudioSource
creamBrush mainButtons BtnCreamBrush BoxCollider TweenScale AudioSource
sponge mainButtons BtnSponge BoxCollider TweenScale AudioSource
maskBrush mainButtons BtnMaskBrush BoxCollider TweenScale AudioSource
sponge2 mainButtons btnSponge2 BoxCollider TweenScale AudioSource
btnCucumber mainButtons BtnCucumber BoxCollider TweenScale
gridImage . - TweenPosition
sideScroll . - UIPanel
itemsGrid sideScroll - TweenPosition
fruitArray*4 itemsGrid - Decoration UISprite UIButton BoxCollider @EyeFruitClick
!btnNext . - BoxCollider @BtnNextClick
shower.particles=showerParticles
itemWater.particles=btnsParticles/0
itemCream.creamParticles=btnsParticles/1
itemCream.spongeParticles=btnsParticles/2
itemFruitMask.maskParticles=btnsParticles/3
itemFruitMask.spongeParticles=btnsParticles/4
> MekeUpScene MakeUpScene
SpaScene/nBody . - UITexture
SpaScene/nEyes . - UITexture
SpaScene/nBlink . - UITexture
blink=SpaScene/nBlink
dress . - UITexture
hairStyle . - UITexture
!sampleHair . - UITexture BaseItem TweenPosition TweenScale
blushEffect . - AnimatedAlpha UITexture BlushOn
eyeshadowEffect . - AnimatedAlpha UITexture EyeShadowHandler
lipstickEffect . - AnimatedAlpha UITexture LipstickHandler
particles . - ParticleEmitter
MakeUpPanel . - -
buttons MakeUpPanel - TweenPosition
btnLipstick buttons - BoxCollider @DecorationBtnClick
btnBlushOn buttons - BoxCollider @DecorationBtnClick
btnEyeShadow buttons - BoxCollider @DecorationBtnClick
btnHairstyle buttons - BoxCollider @DecorationBtnClick
btnsArray=btnLipstick,btnBlushOn,btnEyeShadow,btnHairstyle
btnControl MakeUpPanel - -
bottomWindow MakeUpPanel - TweenPosition
scrollView bottomWindow - UIPanel
!gridLipstick scrollView - TweenPosition
!gridBlushOn scrollView - TweenPosition
!gridEyeShadow scrollView - TweenPosition
!gridHairstyles scrollView - TweenPosition
lipstickArray*4 gridLipstick - Decoration UISprite UIButton BoxCollider @BtnLipstickClick
blushOnArray*4 gridBlushOn - Decoration UISprite UIButton BoxCollider @BlushOnBtnClick
eyeshadowArray*4 gridEyeShadow - Decoration UISprite UIButton BoxCollider @EyeShadowClick
hairstyleArray*4 gridHairstyles - Decoration UISprite UIButton BoxCollider @HairstyleBtnClick
progressBar MakeUpPanel - UIProgressBar TweenPosition
!blushStick MakeUpPanel lashStick BoxCollider TweenPosition TweenScale
blushColor blushStick - UISprite
blushBrush blushStick BrushBlushOn BoxCollider
!eyeshadowBrush MakeUpPanel shadowStick BoxCollider TweenPosition TweenScale
eyeshadowColor eyeshadowBrush - UISprite
eyeshadowTip eyeshadowBrush BrushEyeShadow BoxCollider
!lipstickBrush MakeUpPanel lipstickBottom BoxCollider TweenPosition TweenScale
lipstickUpper lipstickBrush - UISprite
lipstickTip lipstickBrush BrushLipstick BoxCollider
!lipGesture MakeUpPanel - -
!eyeGesture MakeUpPanel - -
!blushGesture MakeUpPanel - -
!btnNext MakeUpPanel - BoxCollider @ConvertToFinalScene
!FinalPanel . - -
finalBg FinalPanel - TweenScale TweenRotation
!whiteLayer FinalPanel - -
btnCamera FinalPanel - BoxCollider @BtnCameraClick
btnNextPrincess FinalPanel - BoxCollider @BtnNextPrincessClick
dragItem FinalPanel - ExampleDragDropItem BoxCollider
dropSurface FinalPanel - ExampleDragDropSurface BoxCollider
> StoreScene StoreScene popup TweenPosition
rootItem . - -
scrollMenu rootItem - UIPanel UIScrollView
itemGrid scrollMenu - TweenPosition UIGrid MyScrollView
cell*6 itemGrid - UISprite
btnClose rootItem - BoxCollider @ClosePopUp
btnUnlockAll rootItem - BoxCollider @BtnUnlockAll
btnBlushOn rootItem - BoxCollider @BtnBlushOn
btnEyeFruit rootItem - BoxCollider @BtnEyeFruit
btnEyeShade rootItem - BoxCollider @BtnEyeShade
btnHairStyle rootItem - BoxCollider @BtnHairStyle
btnLipstick rootItem - BoxCollider @BtnLipstick
btnAdsFree rootItem - BoxCollider @BtnAdsFree
btnRestore rootItem - BoxCollider @BtnRestore
btnNext rootItem - BoxCollider TweenPosition @NextPage
btnPrevious rootItem - BoxCollider TweenPosition @PreviousPage
> DailyBonus -
!message . - -
> GameManager -
> MenuManager -
";

	/// <summary>
	/// Maps an address to its object. Roots are keyed by name, others by 'menu/name' or
	/// 'menu/name/index', and a link can add a second address for an object already made.
	/// </summary>
	static readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
	static readonly Dictionary<GameObject, Action> taps = new Dictionary<GameObject, Action>();
	/// <summary>
	/// Holds the roots that have a GameState, in layout order. SetUp hands them to MenuManager as
	/// an array.
	/// </summary>
	static readonly List<BaseMenu> menus = new List<BaseMenu>();

	// A fresh scene, activated and run for one frame, so that the home screen shows.
	public static void Build() {
		Engine.Reset();
		objects.Clear();
		taps.Clear();
		menus.Clear();
		GameObject root = new GameObject("Scene");
		// The root stays inactive while everything is made, linked and wired. Since the stub sends
		// Awake and OnEnable only to active objects, no script runs until the root is activated at
		// the end.
		root.SetActive(false);
		string menu = null;
		var tapMethods = new List<(GameObject button, string menu, string method)>();
		var links = new List<(string menu, string line)>();
		foreach (string line in Layout.Split('\n').Select(l => l.Trim()).Where(l => l != "")) {
			string[] words = line.Split(' ');
			if (words[0] == ">") {
				menu = words[1];
				// A root's components are its own name plus any extra words after the state, with
				// 'popup' dropped. So '> StoreScene StoreScene popup TweenPosition' adds
				// StoreScene and TweenPosition.
				objects[menu] = Make(menu, root, "-", words.Skip(3).Prepend(menu).Where(w => w != "popup"));
				BaseMenu screen = objects[menu].GetComponent<BaseMenu>();
				// Roots with '-' (DailyBonus, GameManager, MenuManager) stay active and are not in
				// menus.
				if (words[2] == "-") continue;
				screen.state = Enum.Parse<GameManager.GameState>(words[2]);
				screen.isPopup = words.Contains("popup");
				screen.gameObject.SetActive(false);
				menus.Add(screen);
			} else if (line.Contains('=')) {
				// Links wait until every object is made, so a link may name objects declared after
				// it or in another menu.
				links.Add((menu, line));
			} else {
				// The '!' and '*N' marks are stripped, so 'btnsParticles*5' gives the name
				// btnsParticles and the count 5.
				string[] name = words[0].TrimStart('!').Split('*');
				// A parent is looked up within the current menu, so it must appear earlier in the
				// same block.
				GameObject parent = words[1] == "." ? objects[menu] : objects[menu + "/" + words[1]];
				string[] components = words.Skip(3).Where(w => w != "-" && !w.StartsWith("@")).ToArray();
				var made = new List<GameObject>();
				if (name.Length == 1) {
					// A name with '/' is stored under that address as given. So 'SpaScene/nBody'
					// in the MekeUpScene block hangs under MekeUpScene's object, is found as
					// SpaScene/nBody, and Make names it nBody.
					made.Add(objects[name[0].Contains('/') ? name[0] : menu + "/" + name[0]] = Make(name[0], parent, words[2], components));
				} else {
					for (int i = 0; i < int.Parse(name[1]); i++) {
						// Array items get their index appended to the name (fruitArray0) and are
						// stored as menu/name/index, which Wire collects into an array field.
						made.Add(objects[menu + "/" + name[0] + "/" + i] = Make(name[0] + i, parent, words[2], components));
					}
				}
				foreach (GameObject go in made) {
					// Under the inactive root, this sends no messages yet; it only decides whether
					// the object wakes when the root does.
					go.SetActive(!words[0].StartsWith("!"));
					string tap = words.FirstOrDefault(w => w.StartsWith("@"));
					if (tap != null) tapMethods.Add((go, menu, tap.Substring(1)));
				}
			}
		}
		// Links run before wiring, so the fields they set are no longer null and Wire leaves them.
		// Their alias addresses also become names that Wire can find.
		foreach (var (linkMenu, line) in links) Link(linkMenu, line);
		foreach (var (address, go) in objects.ToList()) {
			// The menu is taken from the address's first part, so an object stored as
			// SpaScene/nBody is wired from SpaScene's objects.
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>()) Wire(script, address.Split('/')[0]);
		}
		foreach (var (button, tapMenu, method) in tapMethods) {
			GameObject target = Target(objects[tapMenu], method);
			// Each tap sends the method to the script's object, with the pressed button as the
			// value, so every item of an array shares one handler.
			taps[button] = () => target.SendMessage(method, button);
		}
		// Data, tween ends and ResetScene are set while the root is still inactive, so they are in
		// place before any script's Awake.
		SetUp();
		root.SetActive(true);
		// One frame runs so that the scene has been through a frame before the first command.
		Engine.Step();
	}

	// What the scene sets beyond the layout: data, positions, tween ends and the start state.
	static void SetUp() {
		Girl("SelectionScene/girlOne", "1");
		Girl("SelectionScene/girlTwo", "2");
		// Only the roots with a GameState are handed over, so DailyBonus, GameManager and
		// MenuManager are not among them.
		objects["MenuManager"].GetComponent<MenuManager>().menus = menus.ToArray();
		objects["StoreScene/scrollMenu"].GetComponent<UIPanel>().clipRange = new Vector4(0, 0, 800, 300);
		objects["StoreScene/scrollMenu"].transform.localPosition = new Vector3(0, -150, 0);
		objects["MekeUpScene/sampleHair"].GetComponent<TweenScale>().from = Vector3.zero;
		objects["MekeUpScene/dragItem"].transform.localPosition = new Vector3(-300, -200, 0);
		objects["MekeUpScene/dropSurface"].transform.localPosition = new Vector3(200, 0, 0);
		objects["MekeUpScene/dropSurface"].GetComponent<ExampleDragDropSurface>().rotatePlacedObject = true;
		// The prefab has no parent, so it is outside the scene root and active from the start.
		GameObject prefab = new GameObject("placedItem");
		prefab.AddComponent<BoxCollider>();
		objects["MekeUpScene/dragItem"].GetComponent<ExampleDragDropItem>().prefab = prefab;
		OnEnd<TweenScale>("MekeUpScene/sampleHair", "HairTweenEnded");
		OnEnd<TweenPosition>("SpaScene/sampleEyeFruit", "SetEyeFruit");
		OnEnd<TweenPosition>("SpaScene/mainButtons", "ButtonScrollingDone");
		// This address has no '/', so the handler goes to StoreScene's own root object.
		OnEnd<TweenPosition>("StoreScene", "MenuShown");
		objects["SpaScene"].GetComponent<SpaScene>().ResetScene();
	}

	/// <summary>
	/// An id of "2" gives the image name "Girls/girl2".
	/// </summary>
	static void Girl(string address, string id) {
		Decoration girl = objects[address].GetComponent<Decoration>();
		girl.id = id;
		girl.imageName = "Girls/girl" + id;
	}

	/// <summary>
	/// Each component word is matched by simple type name in the assembly that declares
	/// GameManager. The first match wins, and First throws InvalidOperationException when nothing
	/// matches.
	/// </summary>
	static GameObject Make(string name, GameObject parent, string tag, IEnumerable<string> components) {
		GameObject go = new GameObject(name.Split('/').Last());
		go.transform.parent = parent.transform;
		// The tag is set before any component is added, so SetUp's tag check on a TweenScale
		// already sees it.
		if (tag != "-") go.tag = tag;
		foreach (string component in components) {
			Type type = typeof(GameManager).Assembly.GetTypes().First(t => t.Name == component);
			SetUp(go.AddComponent(type));
		}
		return go;
	}

	// Tweens start stopped; a tool's scale tween is its attention pulse; a sound plays a clip named
	// after its object; an item carries its lock marks.
	static void SetUp(Component component) {
		GameObject go = component.gameObject;
		switch (component) {
			case UITweener tween:
				// A tween starts disabled, so it does nothing until a script enables it.
				tween.enabled = false;
				// Only a tagged object gets the pulse, a PingPong tween that goes to 1.1 times its
				// size and back.
				if (tween is TweenScale pulse && go.tag != "Untagged") {
					pulse.style = UITweener.Style.PingPong;
					pulse.to = Vector3.one * 1.1f;
				}
				break;
			case AudioSource source:
				source.clip = new AudioClip(go.name);
				break;
			case Decoration item:
				// The lock marks are made as component-less children, so they follow the item's
				// activity.
				item.lockMark = Make("lockMark", go, "-", new string[0]);
				item.dailyLockMark = Make("dailyLockMark", go, "-", new string[0]);
				break;
		}
	}

	static void Link(string menu, string line) {
		string[] sides = line.Split('=');
		// Each target is tried inside the current menu first and then as a full address.
		// 'btnsParticles/0' resolves to SpaScene/btnsParticles/0, while 'SpaScene/nBlink' in the
		// MekeUpScene block falls back to the full key.
		GameObject[] targets = sides[1].Split(',').Select(a => objects.GetValueOrDefault(menu + "/" + a) ?? objects[a]).ToArray();
		string[] left = sides[0].Split('.');
		// In the 'object.field' form, the field is set on the first script of that object that
		// declares a public field of that name, using the first target only.
		if (left.Length == 2) {
			GameObject go = objects[menu + "/" + left[0]];
			MonoBehaviour script = go.GetComponents<MonoBehaviour>().First(s => s.GetType().GetField(left[1]) != null);
			script.GetType().GetField(left[1]).SetValue(script, targets[0]);
		} else if (targets.Length == 1) {
			objects[menu + "/" + left[0]] = targets[0];
		} else {
			// Several targets become an indexed series, which Wire turns into an array:
			// btnsArray/0 to btnsArray/3 here.
			for (int i = 0; i < targets.Length; i++) objects[menu + "/" + left[0] + "/" + i] = targets[i];
		}
	}

	// Fills a script's empty public fields: objects by their name in its menu, clips named after the
	// field, and distinct colours.
	static void Wire(MonoBehaviour script, string menu) {
		// Only fields that are still null are filled. A value-type field boxes to non-null, so it
		// is never touched.
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			if (field.GetValue(script) != null) continue;
			string address = menu + "/" + field.Name;
			if (field.FieldType == typeof(GameObject) && objects.ContainsKey(address)) {
				field.SetValue(script, objects[address]);
			} else if (field.FieldType == typeof(GameObject[])) {
				// Indices are taken from 0 up to the first missing one, so lipstickArray gets its
				// four items. A name with no items gets an empty array, not null.
				field.SetValue(script, Enumerable.Range(0, 99).TakeWhile(i => objects.ContainsKey(address + "/" + i)).Select(i => objects[address + "/" + i]).ToArray());
			} else if (field.FieldType == typeof(AudioClip)) {
				field.SetValue(script, new AudioClip(field.Name));
			} else if (field.FieldType == typeof(AudioClip[])) {
				// Three clips are made, named after the field with 0, 1 and 2 appended.
				field.SetValue(script, Enumerable.Range(0, 3).Select(i => new AudioClip(field.Name + i)).ToArray());
			} else if (field.FieldType == typeof(Color[])) {
				// Four colours are made: i = 1 gives (0.25, 0.75, 0.5), and i = 3 gives (0.75,
				// 0.25, 0.5).
				field.SetValue(script, Enumerable.Range(0, 4).Select(i => new Color(i / 4f, 1 - i / 4f, 0.5f)).ToArray());
			}
		}
	}

	// The object in the menu whose script has the method.
	static GameObject Target(GameObject go, string method) {
		// The search is depth first: the object's own scripts are checked before its children, in
		// child order. Only public methods count, and the result is null when nothing declares the
		// method.
		if (go.GetComponents<MonoBehaviour>().Any(s => s.GetType().GetMethod(method) != null)) return go;
		return Enumerable.Range(0, go.transform.childCount).Select(i => Target(go.transform.GetChild(i).gameObject, method)).FirstOrDefault(t => t != null);
	}

	static void OnEnd<T>(string address, string method) where T : UITweener {
		GameObject go = objects[address];
		// The menu object is looked up when the tween finishes, and it receives the tweened object
		// as the value.
		go.GetComponent<T>().onFinished.Add(() => objects[address.Split('/')[0]].SendMessage(method, go));
	}
}
