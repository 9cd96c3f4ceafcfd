/*
 * Uses this object's AnimatedAlpha as a level that a "BtnTowel" collider wipes down and an
 * "ItemShower" collider raises again once SpaScene reports soap pasted. Towel contact lowers the
 * alpha and fills the progress bar by the same step, 0.1 on entry and 0.003 per stay call. When
 * the alpha reaches 0 it calls SetFirstStepDone. Entry starts the towel's sound and particles, and
 * exit stops both.
 */
using UnityEngine;

public class TowelHandler : MonoBehaviour
{

    public GameObject progressBar;
    public GameObject particles;

    /// <summary>
    /// Set in a call that lowered the alpha; SetFirstStepDone runs only in such a call.
    /// </summary>
    private bool playSound;

    void OnTriggerEnter(Collider other)
    {
        bool itemIsTowel = other.transform.tag.Equals("BtnTowel");
        bool itemIsShower = other.transform.tag.Equals("ItemShower");
        // The towel branch reads no scene state, so it works in every phase.
        bool isSoapPasted = SpaScene.Instance.GetIsSoapPasted();

        if (itemIsShower && isSoapPasted)
        {
            // Shower contact only raises the alpha; it never moves the bar or completes a step.
            if (GetComponent<AnimatedAlpha>().alpha <= 1f)
            {
                GetComponent<AnimatedAlpha>().alpha += 0.1f;

            }
        }
        else if (itemIsTowel)
        {
            if (GetComponent<AnimatedAlpha>().alpha >= 0f)
            {
                playSound = true;
                other.GetComponent<AudioSource>().Play();
                particles.GetComponent<ParticleEmitter>().emit = true;
                progressBar.GetComponent<TweenPosition>().PlayForward();
                progressBar.GetComponent<UIProgressBar>().value += 0.1f;
                GetComponent<AnimatedAlpha>().alpha -= 0.1f;

            }

            // From 0.05, one entry gives -0.05, which passes here, hides and resets the bar and
            // advances the scene.
            if (GetComponent<AnimatedAlpha>().alpha <= 0f && playSound)
            {
                playSound = false;
                progressBar.GetComponent<TweenPosition>().PlayReverse();
                progressBar.GetComponent<UIProgressBar>().value = 0;
                SpaScene.Instance.SetFirstStepDone();
            }

        }

    }
    void OnTriggerStay(Collider other)
    {
        bool itemIsTowel = other.transform.tag.Equals("BtnTowel");
        bool itemIsShower = other.transform.tag.Equals("ItemShower");
        bool isSoapPasted = SpaScene.Instance.GetIsSoapPasted();
        if (itemIsShower && isSoapPasted)
        {
            if (GetComponent<AnimatedAlpha>().alpha <= 1f)
            {
                GetComponent<AnimatedAlpha>().alpha += 0.003f;

            }
        }
        else if (itemIsTowel)
        {
            if (GetComponent<AnimatedAlpha>().alpha >= 0f)
            {
                playSound = true;
                progressBar.GetComponent<TweenPosition>().PlayForward();
                progressBar.GetComponent<UIProgressBar>().value += 0.003f;
                GetComponent<AnimatedAlpha>().alpha -= 0.003f;

            }

            if (GetComponent<AnimatedAlpha>().alpha <= 0f && playSound)
            {
                playSound = false;
                progressBar.GetComponent<TweenPosition>().PlayReverse();
                progressBar.GetComponent<UIProgressBar>().value = 0;
                SpaScene.Instance.SetFirstStepDone();
            }

        }
    }
    /// <summary>
    /// The alpha stays where it is, so a later towel contact resumes from it.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        bool itemIsTowel = other.transform.tag.Equals("BtnTowel");

        if (itemIsTowel)
        {
            particles.GetComponent<ParticleEmitter>().emit = false;
            other.GetComponent<AudioSource>().Stop();
        }
    }
}
