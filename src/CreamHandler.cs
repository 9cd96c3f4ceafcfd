/*
 * Runs a two-stage spa effect on this object, driven by trigger contacts from objects tagged as a
 * cream brush or a sponge. While cream is not yet pasted, the brush raises this object's
 * AnimatedAlpha value and the progress bar mirrors it. When the bar reaches 1, the bar resets and
 * SpaScene marks the cream pasted. After that, the sponge lowers alpha and fills the bar until
 * alpha reaches 0, which marks the second step done. Enter applies a 0.1 step, Stay applies 0.003
 * per call, and Exit stops the particles and sound.
 */
using UnityEngine;

public class CreamHandler : MonoBehaviour {

	public GameObject progressBar;

	/// <summary>
	/// Set whenever a stage has just changed alpha, and cleared when that stage completes, so
	/// completion only fires after at least one increment.
	/// </summary>
	private bool playCreamSound;
	private bool playSpongeSOund;

	public GameObject creamParticles;
	public GameObject spongeParticles;

	void OnTriggerEnter(Collider other)
	{
		bool isCreamPasted=SpaScene.Instance.GetCreamPasted();

		bool isSpong=other.transform.tag.Equals("BtnSponge");
		bool isCreamBrush=other.transform.tag.Equals("BtnCreamBrush");

		if(isCreamBrush && !isCreamPasted)
		{

			other.GetComponent<AudioSource>().Play();
			creamParticles.GetComponent<ParticleEmitter>().emit=true;

			progressBar.GetComponent<TweenPosition>().PlayForward();

			SpaScene.Instance.SetBlinking(true);

			// The check lets alpha step once past 1. For example, 0.95 becomes 1.05, the bar gets
			// 1.05, and completion then fires.
			if(GetComponent<AnimatedAlpha>().alpha<=1f)
			{
				playCreamSound=true;
				GetComponent<AnimatedAlpha>().alpha+=0.1f;

				progressBar.GetComponent<UIProgressBar>().value=GetComponent<AnimatedAlpha>().alpha;
			}
			if(progressBar.GetComponent<UIProgressBar>().value>=1f && playCreamSound)
			{
				playCreamSound=false;

				progressBar.GetComponent<TweenPosition>().PlayReverse();
				progressBar.GetComponent<UIProgressBar>().value=0f;

				//CreamPasted
				SpaScene.Instance.SetCreamPasted();
			}
		}
		else if(isSpong && !(SpaScene.Instance.GetSecondStepStatus())  && isCreamPasted)
		{
			other.GetComponent<AudioSource>().Play();
			spongeParticles.GetComponent<ParticleEmitter>().emit=true;

			progressBar.GetComponent<TweenPosition>().PlayForward();

			// The bar is incremented separately rather than mirrored, because alpha falls here.
			// After the cream reset the bar starts at 0, so alpha 1.0 to 0.9 moves the bar from 0
			// to 0.1.
			if(GetComponent<AnimatedAlpha>().alpha>=0f)
			{
				playSpongeSOund=true;
				GetComponent<AnimatedAlpha>().alpha-=0.1f;
				progressBar.GetComponent<UIProgressBar>().value+=0.1f;
			}
			// Completion is judged on alpha, not on the bar value.
			if(GetComponent<AnimatedAlpha>().alpha<=0f && playSpongeSOund)
			{
				playSpongeSOund=false;

				progressBar.GetComponent<TweenPosition>().PlayReverse();
				progressBar.GetComponent<UIProgressBar>().value=0f;

				//SecondStepDone
				SpaScene.Instance.SetSecondStepDone();

			}
		}
	}

	void OnTriggerStay(Collider other)
	{
		bool isCreamPasted=SpaScene.Instance.GetCreamPasted();

		bool isSpong=other.transform.tag.Equals("BtnSponge");
		bool isCreamBrush=other.transform.tag.Equals("BtnCreamBrush");

		if(isCreamBrush && !isCreamPasted)
		{
			progressBar.GetComponent<TweenPosition>().PlayForward();
			
			if(GetComponent<AnimatedAlpha>().alpha<=1f)
			{
				playCreamSound=true;
				// From 0 it takes about 334 calls at 0.003 each to reach 1.
				GetComponent<AnimatedAlpha>().alpha+=0.003f;
			}
			
			// Unlike in Enter, the bar is synced even when alpha was not raised.
			progressBar.GetComponent<UIProgressBar>().value=GetComponent<AnimatedAlpha>().alpha;
			
			if(progressBar.GetComponent<UIProgressBar>().value>=1f && playCreamSound)
			{
				playCreamSound=false;
				
				progressBar.GetComponent<TweenPosition>().PlayReverse();
				progressBar.GetComponent<UIProgressBar>().value=0f;
				
				//CreamPasted
				SpaScene.Instance.SetCreamPasted();
			}
		}
		else if(isSpong && !(SpaScene.Instance.GetSecondStepStatus()) && isCreamPasted)
		{
			progressBar.GetComponent<TweenPosition>().PlayForward();
			
			if(GetComponent<AnimatedAlpha>().alpha>=0f)
			{
				playSpongeSOund=true;
				GetComponent<AnimatedAlpha>().alpha-=0.003f;
				progressBar.GetComponent<UIProgressBar>().value+=0.003f;
			}
			if(GetComponent<AnimatedAlpha>().alpha<=0f && playSpongeSOund)
			{
				playSpongeSOund=false;
				
				progressBar.GetComponent<TweenPosition>().PlayReverse();
				progressBar.GetComponent<UIProgressBar>().value=0f;
				
				//SecondStepDone
				SpaScene.Instance.SetSecondStepDone();
				
			}
		}
	}

	void OnTriggerExit(Collider other)
	{
		bool isSpong=other.transform.tag.Equals("BtnSponge");
		bool isCreamBrush=other.transform.tag.Equals("BtnCreamBrush");

		// No stage flags are checked, so leaving always stops that tool's particles and audio.
		if(isCreamBrush)
		{
			creamParticles.GetComponent<ParticleEmitter>().emit=false;
			other.GetComponent<AudioSource>().Stop();
		}
		else if(isSpong)
		{
			spongeParticles.GetComponent<ParticleEmitter>().emit=false;
			other.GetComponent<AudioSource>().Stop();
		}
	}

}
