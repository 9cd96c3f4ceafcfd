using UnityEngine;

/// <summary>
/// Trigger on the face: mask brush contact raises AnimatedAlpha toward 1 until SpaScene reports the
/// mask pasted, then second sponge contact lowers it toward 0 until the third step is done.
/// </summary>
public class MaskHandler : MonoBehaviour {

	public GameObject progressBar;

	private bool playMaskSound;
	private bool playSpongeSound;

	public GameObject maskParticles;
	public GameObject spongeParticles;

	void OnTriggerEnter(Collider other)
	{
		if(IsMaskBrush(other))
		{
			other.GetComponent<AudioSource>().Play();
			maskParticles.GetComponent<ParticleEmitter>().emit=true;
			Paste(0.1f);
		}
		else if(IsSponge(other))
		{
			other.GetComponent<AudioSource>().Play();
			spongeParticles.GetComponent<ParticleEmitter>().emit=true;
			Wipe(0.1f);
		}
	}

	/// <summary>
	/// Mirrors OnTriggerEnter with a smaller step and no sound or particle start.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if(IsMaskBrush(other))
		{
			Paste(0.003f);
		}
		else if(IsSponge(other))
		{
			Wipe(0.003f);
		}
	}

	/// <summary>
	/// Stops particles and sound for either tool regardless of step state.
	/// </summary>
	void OnTriggerExit(Collider other)
	{
		if(other.transform.tag.Equals("BtnMaskBrush"))
		{
			maskParticles.GetComponent<ParticleEmitter>().emit=false;
			other.GetComponent<AudioSource>().Stop();
		}
		else if(other.transform.tag.Equals("btnSponge2"))
		{
			spongeParticles.GetComponent<ParticleEmitter>().emit=false;
			other.GetComponent<AudioSource>().Stop();
		}
	}

	bool IsMaskBrush(Collider other)
	{
		return other.transform.tag.Equals("BtnMaskBrush") && !SpaScene.Instance.GetMaskPasted();
	}

	bool IsSponge(Collider other)
	{
		return other.transform.tag.Equals("btnSponge2") && !SpaScene.Instance.GetThirdStepStatus() && SpaScene.Instance.GetMaskPasted();
	}

	void Paste(float step)
	{
		progressBar.GetComponent<TweenPosition>().PlayForward();

		if(GetComponent<AnimatedAlpha>().alpha<=1f)
		{
			playMaskSound=true;
			GetComponent<AnimatedAlpha>().alpha+=step;
		}

		progressBar.GetComponent<UIProgressBar>().value=GetComponent<AnimatedAlpha>().alpha;

		if(progressBar.GetComponent<UIProgressBar>().value>=1f && playMaskSound)
		{
			playMaskSound=false;

			progressBar.GetComponent<TweenPosition>().PlayReverse();
			progressBar.GetComponent<UIProgressBar>().value=0f;

			SpaScene.Instance.SetMaskPasted();
		}
	}

	// The bar counts up from its reset 0 while alpha counts down from about 1.
	void Wipe(float step)
	{
		progressBar.GetComponent<TweenPosition>().PlayForward();

		if(GetComponent<AnimatedAlpha>().alpha>=0f)
		{
			playSpongeSound=true;
			GetComponent<AnimatedAlpha>().alpha-=step;
			progressBar.GetComponent<UIProgressBar>().value+=step;
		}
		if(GetComponent<AnimatedAlpha>().alpha<=0f && playSpongeSound)
		{
			playSpongeSound=false;

			progressBar.GetComponent<TweenPosition>().PlayReverse();
			progressBar.GetComponent<UIProgressBar>().value=0f;

			SpaScene.Instance.SetThirdStepDone();
		}
	}
}
