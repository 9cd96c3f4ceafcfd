using UnityEngine;

/// <summary>
/// The first shower lowers this object's alpha to 0 and fills the bar, then calls FirstShowerDone;
/// once that is done, the shower leaves it as it is.
/// </summary>
public class DustHandler : MonoBehaviour
{

    public GameObject progressBar;

    private bool playSound;

    void OnTriggerEnter(Collider other)
    {
        if (IsFirstShower(other))
        {
            other.GetComponent<AudioSource>().Play();
            Wash(0.1f);
        }
    }

    /// <summary>
    /// Same rule as OnTriggerEnter, with 0.003 per physics step and no sound.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (IsFirstShower(other))
        {
            Wash(0.003f);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.transform.tag.Equals("ItemShower"))
        {
            other.GetComponent<AudioSource>().Stop();
        }
    }

    bool IsFirstShower(Collider other)
    {
        return other.transform.tag.Equals("ItemShower") && !SpaScene.Instance.IsFirstShowerDone();
    }

    void Wash(float step)
    {
        if (GetComponent<AnimatedAlpha>().alpha >= 0f)
        {
            playSound = true;
            progressBar.GetComponent<TweenPosition>().PlayForward();
            progressBar.GetComponent<UIProgressBar>().value += step;
            GetComponent<AnimatedAlpha>().alpha -= step;
        }

        // playSound makes FirstShowerDone run once, when alpha reaches 0.
        if (GetComponent<AnimatedAlpha>().alpha <= 0f && playSound)
        {
            playSound = false;
            progressBar.GetComponent<TweenPosition>().PlayReverse();
            progressBar.GetComponent<UIProgressBar>().value = 0;
            SpaScene.Instance.FirstShowerDone();
        }
    }
}
