using UnityEngine;

/// <summary>
/// Make-up area, as BlushOn does it: brush contact raises the effect's alpha, the progress bar
/// mirrors it, and reaching 1 completes the step once. A subclass names its brush and its step.
/// </summary>
public abstract class MakeUpEffectHandler : MonoBehaviour {


    public GameObject progressBar;
    public GameObject particles;
    bool playSound;

    // Tag of the brush tip that applies this effect.
    protected abstract string BrushTag { get; }
    // Step name for MekeUpScene.SetBtnsColliders.
    protected abstract string StepName { get; }
    protected abstract void HideGesture();
    protected abstract void Completed();

    void OnTriggerEnter(Collider other){
        if(other.transform.tag.Equals(BrushTag)){
            if(GetComponent<AnimatedAlpha>().alpha <= 1.0f){
                particles.GetComponent<ParticleEmitter>().emit=true;
                // The side buttons and Next don't respond while the effect is being applied.
                MekeUpScene.Instance.SetBtnsColliders(false, StepName);
            }
            HideGesture();
            Rub(0.1f);
        }
    }
    void OnTriggerStay(Collider other){
        if(other.transform.tag.Equals(BrushTag)){
            Rub(0.003f);
        }
    }
    void OnTriggerExit(Collider other){
        if(other.transform.tag.Equals(BrushTag)){
            particles.GetComponent<ParticleEmitter>().emit=false;
        }
    }

    // playSound makes completion fire only once until brush contact raises alpha again.
    void Rub(float step){
        if(GetComponent<AnimatedAlpha>().alpha <= 1.0f){
            playSound=true;
            progressBar.GetComponent<TweenPosition>().PlayForward();
            GetComponent<AnimatedAlpha>().alpha+=step;
        }

        progressBar.GetComponent<UIProgressBar>().value=GetComponent<AnimatedAlpha>().alpha;

        if(progressBar.GetComponent<UIProgressBar>().value>=1.0f && playSound){
            playSound=false;
            progressBar.GetComponent<TweenPosition>().PlayReverse();
            progressBar.GetComponent<UIProgressBar>().value=0;
            Completed();
        }
    }
}
