/*
 * Lets a brush tagged BrushBlushOn apply blush to this object. Each touch adds 0.1 to its
 * AnimatedAlpha, and each physics step of contact adds 0.003, while alpha is at most 1. The
 * progress bar follows alpha. When the bar reaches 1 it slides back, resets to 0, and
 * MekeUpScene.Instance.BlushOnComplete is called. Particles emit from the moment the brush enters
 * until it leaves.
 */
using UnityEngine;

public class BlushOn : MonoBehaviour {


    public GameObject progressBar;
    public GameObject particles;
    /// <summary>
    /// Set whenever alpha is raised and cleared when completion fires, so BlushOnComplete runs once
    /// per fill and not again on later touches once alpha is past 1.
    /// </summary>
    bool playSound;
    
    void OnTriggerEnter(Collider other){
        bool isBrush=other.transform.tag.Equals("BrushBlushOn");
        if(isBrush){
            if(GetComponent<AnimatedAlpha>().alpha <= 1.0f){
                playSound=true;
                particles.GetComponent<ParticleEmitter>().emit=true;
                progressBar.GetComponent<TweenPosition>().PlayForward();
                MekeUpScene.Instance.SetBtnsColliders(false, "blushOn");
                GetComponent<AnimatedAlpha>().alpha+=0.1f;
            }
            
            MekeUpScene.Instance.HideBlushOnGesture();
            progressBar.GetComponent<UIProgressBar>().value=GetComponent<AnimatedAlpha>().alpha;
            
            if(progressBar.GetComponent<UIProgressBar>().value>=1.0f && playSound){
                playSound=false;
                progressBar.GetComponent<TweenPosition>().PlayReverse();
                progressBar.GetComponent<UIProgressBar>().value=0;
                MekeUpScene.Instance.BlushOnComplete();
            }
        }
    }
    void OnTriggerStay(Collider other){
        bool isBrush=other.transform.tag.Equals("BrushBlushOn");
        if(isBrush){
            if(GetComponent<AnimatedAlpha>().alpha <= 1.0f){
                playSound=true;
                
                progressBar.GetComponent<TweenPosition>().PlayForward();
                // Starting from 0, about 334 physics steps of contact fill the bar; at 50 steps a
                // second that is about 6.7 seconds.
                GetComponent<AnimatedAlpha>().alpha+=0.003f;
            }
            
            progressBar.GetComponent<UIProgressBar>().value=GetComponent<AnimatedAlpha>().alpha;
            
            if(progressBar.GetComponent<UIProgressBar>().value>=1.0f && playSound){
                playSound=false;
                progressBar.GetComponent<TweenPosition>().PlayReverse();
                progressBar.GetComponent<UIProgressBar>().value=0;
                MekeUpScene.Instance.BlushOnComplete();
            }
        }
    }
    void OnTriggerExit(Collider other){
        bool isBrush=other.transform.tag.Equals("BrushBlushOn");
        if(isBrush){
            particles.GetComponent<ParticleEmitter>().emit=false;
        }
    }
}
