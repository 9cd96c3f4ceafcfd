/*
 * Store popup. It bounces in when enabled, and MenuShown resets the scroll list and slides the
 * item grid in. ClosePopUp plays the same tween in reverse, then pops the menu and tells HomeScene
 * the popup is gone. The purchase buttons hand off to InAppPurchases.
 */
using UnityEngine;

public class StoreScene : BaseMenu {

    public GameObject rootItem;
    public GameObject itemGrid;
    public GameObject scrollMenu;
    
    void OnEnable(){
        // The method is set on every enable so the opening tween always bounces; ClosePopUp
        // reverses this same tween.
        GetComponent<TweenPosition>().method=UITweener.Method.BounceIn;
        GetComponent<TweenPosition>().PlayForward();
        
    }
    public void MenuShown(){
        ScrollButtons();
    }
    void ScrollButtons(){
        // A zero clip offset and the fixed position put the list back at its start before the grid
        // slides in.
        scrollMenu.GetComponent<UIPanel>().clipOffset=new Vector2(0, 0);
        scrollMenu.transform.localPosition=new Vector3(0, -150, 0);
        itemGrid.GetComponent<TweenPosition>().PlayForward();
    }
    public void ClosePopUp(){
        GetComponent<TweenPosition>().PlayReverse();
        // 0.8 seconds leaves time for the reverse tween to play before the menu is popped, once
        // however often close is tapped.
        CancelInvoke("TweenBack");
        Invoke("TweenBack", 0.8f);
    }
    void TweenBack(){
        // Rewinds the grid tween so the next MenuShown plays it again from the start.
        itemGrid.GetComponent<TweenPosition>().ResetToBeginning();
        Singleton<MenuManager>.Instance.PopMenu();
        HomeScene.Instance.RemovingQuitPopUp();
    }
    
	public void BtnAdsFree(){
        print("AdsFreeClicked, Todo");
    }
    public void BtnRestore(){
        print("RestoreClicked, Todo");
    }
    public void BtnUnlockAll(){
        InAppPurchases.Instance.purchaseAllItems();
        print("All, Todo");
    }
    public void BtnBlushOn(){
        InAppPurchases.Instance.purchaseBlushOnItems();
        print("Blush, Todo");
    }
    public void BtnEyeFruit(){
        InAppPurchases.Instance.purchaseFruitsItems();
        print("EyeFruit, Todo");
    }
    public void BtnEyeShade(){
        InAppPurchases.Instance.purchaseEyeshadowItems();
        print("Eyeshade, Todo");
    }
    public void BtnHairStyle(){
        InAppPurchases.Instance.purchaseHairItems();
        print("Hair, Todo");
    }
    public void BtnLipstick(){
        InAppPurchases.Instance.purchaseLipstickItems();
        print("Lipstick, Todo");
    }
}
