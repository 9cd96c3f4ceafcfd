using UnityEngine;

public class QuitPopUp : BaseMenu
{
    public GameObject rootItem;

    public QuitPopUp()
    {
    }

    private void OnEnable()
    {
        // Reset on every show, because ClosePopUp leaves BounceOut set.
        this.rootItem.GetComponent<TweenPosition>().method = UITweener.Method.BounceIn;
        this.rootItem.GetComponent<TweenPosition>().PlayForward();
    }

    private void HidePopUp()
    {
        Singleton<MenuManager>.Instance.PopMenu();
        HomeScene.Instance.RemovingQuitPopUp();
    }

    public void ClosePopUp()
    {
        this.rootItem.GetComponent<TweenPosition>().method = UITweener.Method.BounceOut;
        this.rootItem.GetComponent<TweenPosition>().PlayReverse();
        // Invoke calls HidePopUp by name, so renaming it breaks closing; the delay lets the
        // slide-out play before popping, once however often close is tapped.
        base.CancelInvoke("HidePopUp");
        base.Invoke("HidePopUp", 0.8f);
    }

    public void CloseGame()
    {
        Application.Quit();
    }
}
