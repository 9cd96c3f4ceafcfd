using UnityEngine;

/// <summary>
/// Game data: the decoration lists that the menus show, the chosen girl's texture paths, and
/// whether the spa and make-up scenes are active.
/// </summary>
public class GameManager : MonoBehaviour {
	public enum GameState { HomeScene, SelectionScene, SpaScene, MakeUpScene, StoreScene, QuitPopUp }

	public BaseItem[] BlushOnList;
	public BaseItem[] LipstickList;
	public BaseItem[] HairStyleList;
	public BaseItem[] EyeshadowList;
	public BaseItem[] FruitList;

	public bool isSpaSceneActivated;
	public bool isMakeUpSceneActivated;
	string selectedGirlPath;

	void Awake(){
		BlushOnList=MakeList("blush");
		LipstickList=MakeList("lipstick");
		HairStyleList=MakeList("hair");
		EyeshadowList=MakeList("eyeshadow");
		FruitList=MakeList("fruit");
	}

	// Four items, ids 1 to 4, named by category and id: 1 and 2 free, 3 daily-locked, 4 locked.
	BaseItem[] MakeList(string category){
		BaseItem[] list=new BaseItem[4];
		for(int i=0; i<list.Length; i++){
			Decoration item=gameObject.AddComponent<Decoration>();
			item.id=(i+1).ToString();
			item.imageName=category+(i+1);
			item.isDailyLocked=i==2;
			item.isLocked=i==3;
			list[i]=item;
		}
		return list;
	}

	public void SpaSceneAtivated(bool isActivated){
		isSpaSceneActivated=isActivated;
	}

	public void MakeUpSceneAtivated(bool isActivated){
		isMakeUpSceneActivated=isActivated;
	}

	// The chosen girl's body image under Resources, e.g. Girls/girl1; her other images lie in the folder
	// of that name.
	public void SetSelectedGirlPath(string path){
		selectedGirlPath=path;
	}

	public string GetSelectedGirlPath(){
		return selectedGirlPath;
	}

	public string GetMakeUpGirlPath(){
		return selectedGirlPath+"/makeup";
	}

	public string GetEyesPath(){
		return selectedGirlPath+"/eyes";
	}

	public string GetBlinkPath(){
		return selectedGirlPath+"/blink";
	}

	public string GetDressPath(){
		return selectedGirlPath+"/dress";
	}

	// The folder of her lipstick images.
	public string GetLipstickPath(){
		return selectedGirlPath+"/lipstick";
	}
}
