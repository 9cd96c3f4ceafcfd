using UnityEngine;

public class QuitPopUp : BaseMenu
{
    public GameObject rootItem;

    private void OnEnable()
    {
        // Reset on every show, because ClosePopUp leaves BounceOut set.
        rootItem.GetComponent<TweenPosition>().method = UITweener.Method.BounceIn;
        rootItem.GetComponent<TweenPosition>().PlayForward();
    }

    private void HidePopUp()
    {
        Singleton<MenuManager>.Instance.PopMenu();
        HomeScene.Instance.RemovingQuitPopUp();
    }

    public void ClosePopUp()
    {
        rootItem.GetComponent<TweenPosition>().method = UITweener.Method.BounceOut;
        rootItem.GetComponent<TweenPosition>().PlayReverse();
        // Invoke calls HidePopUp by name, so renaming it breaks closing; the delay lets the
        // slide-out play before popping, once however often close is tapped.
        CancelInvoke("HidePopUp");
        Invoke("HidePopUp", 0.8f);
    }

    public void CloseGame()
    {
        Application.Quit();
    }
}
