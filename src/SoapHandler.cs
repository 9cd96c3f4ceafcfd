/*
 * Uses this object's AnimatedAlpha as a soap level driven by trigger contacts, with a progress bar
 * as feedback. Once SpaScene reports the first shower done, a "BtnSoap" collider raises the alpha
 * until it reaches 1 and then calls SoapPasted. Once soap is pasted, an "ItemShower" collider
 * lowers the alpha until it reaches 0 and then calls SecondShowerDone. Entry steps by 0.1 and each
 * stay call by 0.003.
 */
using UnityEngine;

public class SoapHandler : MonoBehaviour
{

    /// <summary>
    /// Needs a TweenPosition, played forward to show the bar and reversed to hide it, and a
    /// UIProgressBar.
    /// </summary>
    public GameObject progressBar;
    /// <summary>
    /// Set in a call that raised the alpha; SoapPasted runs only then, not on every later contact
    /// past 1.
    /// </summary>
    private bool playSoapSound;
    private bool playStepSound;

    void OnTriggerEnter(Collider other)
    {
        // The phase is read again from SpaScene on each contact, so it follows the scene
        // immediately.
        bool isFirstShowerDone = SpaScene.Instance.IsFirstShowerDone();
        bool isSoapPasted = SpaScene.Instance.GetIsSoapPasted();
        bool itemIsShower = other.transform.tag.Equals("ItemShower");
        bool itemIsSoap = other.transform.tag.Equals("BtnSoap");

        if (isFirstShowerDone && itemIsSoap)
        {
            other.GetComponent<AudioSource>().Play();

            // The test allows overshoot: 0.95 becomes 1.05, which completes and then fails this
            // test, so the alpha stops growing.
            if (GetComponent<AnimatedAlpha>().alpha <= 1f)
            {
                playSoapSound = true;
                progressBar.GetComponent<TweenPosition>().PlayForward();
                GetComponent<AnimatedAlpha>().alpha += 0.1f;

            }
            // While soaping, the bar shows the alpha itself; rinsing adds to the bar instead.
            progressBar.GetComponent<UIProgressBar>().value = GetComponent<AnimatedAlpha>().alpha;

            if (GetComponent<AnimatedAlpha>().alpha >= 1f && playSoapSound == true)
            {
                playSoapSound = false;
                progressBar.GetComponent<TweenPosition>().PlayReverse();
                progressBar.GetComponent<UIProgressBar>().value = 0;
                SpaScene.Instance.SoapPasted();
            }
        }
        else if (isSoapPasted && itemIsShower)
        {
            // Like the soap test, this lets the alpha overshoot by one step, e.g. 0.05 becomes
            // -0.05.
            if (GetComponent<AnimatedAlpha>().alpha >= 0f)
            {
                playStepSound = true;
                progressBar.GetComponent<TweenPosition>().PlayForward();
                progressBar.GetComponent<UIProgressBar>().value += 0.1f;
                GetComponent<AnimatedAlpha>().alpha -= 0.1f;
            }

            if (GetComponent<AnimatedAlpha>().alpha <= 0f && playStepSound)
            {
                playStepSound = false;
                progressBar.GetComponent<TweenPosition>().PlayReverse();
                progressBar.GetComponent<UIProgressBar>().value = 0;
                SpaScene.Instance.SecondShowerDone();

            }
        }
    }

    /// <summary>
    /// Same logic as OnTriggerEnter with a 0.003 step, so filling from 0 takes about 334 calls.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        bool isFirstShowerDone = SpaScene.Instance.IsFirstShowerDone();
        bool isSoapPasted = SpaScene.Instance.GetIsSoapPasted();
        bool itemIsShower = other.transform.tag.Equals("ItemShower");
        bool itemIsSoap = other.transform.tag.Equals("BtnSoap");

        if (isFirstShowerDone && itemIsSoap)
        {
            if (GetComponent<AnimatedAlpha>().alpha <= 1f)
            {
                playSoapSound = true;
                progressBar.GetComponent<TweenPosition>().PlayForward();
                GetComponent<AnimatedAlpha>().alpha += 0.003f;

            }
            progressBar.GetComponent<UIProgressBar>().value = GetComponent<AnimatedAlpha>().alpha;

            if (GetComponent<AnimatedAlpha>().alpha >= 1f && playSoapSound == true)
            {
                playSoapSound = false;
                progressBar.GetComponent<TweenPosition>().PlayReverse();
                progressBar.GetComponent<UIProgressBar>().value = 0;
                SpaScene.Instance.SoapPasted();
            }
        }
        else if (isSoapPasted && itemIsShower)
        {
            if (GetComponent<AnimatedAlpha>().alpha >= 0f)
            {
                playStepSound = true;
                progressBar.GetComponent<TweenPosition>().PlayForward();
                progressBar.GetComponent<UIProgressBar>().value += 0.003f;
                GetComponent<AnimatedAlpha>().alpha -= 0.003f;
            }

            if (GetComponent<AnimatedAlpha>().alpha <= 0f && playStepSound)
            {
                playStepSound = false;
                progressBar.GetComponent<TweenPosition>().PlayReverse();
                progressBar.GetComponent<UIProgressBar>().value = 0;
                SpaScene.Instance.SecondShowerDone();

            }
        }
    }
    /// <summary>
    /// Only the soap sound stops; the bar and flags keep their state.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        bool itemIsSoap = other.transform.tag.Equals("BtnSoap");
        if (itemIsSoap)
        {
            other.GetComponent<AudioSource>().Stop();
        }
    }
}
