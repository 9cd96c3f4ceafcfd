// Replacement for NGUI's tweens, written from their callers: a tween plays while it is enabled, moves
// its factor over duration seconds and applies it to the transform each frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
	public enum Method { Linear, BounceIn, BounceOut }
	public enum Style { Once, Loop, PingPong }

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float duration = 1f;
	public float tweenFactor;
	// Run each time a Once play reaches its end.
	public List<Action> onFinished = new List<Action>();
	float direction = 1f;

	public void PlayForward() { Play(1f); }

	public void PlayReverse() { Play(-1f); }

	void Play(float newDirection) {
		direction = newDirection;
		enabled = true;
	}

	// Back to the start of the current direction, without playing.
	public void ResetToBeginning() {
		tweenFactor = direction < 0f ? 1f : 0f;
		Sample();
	}

	void Update() {
		tweenFactor += direction * Time.deltaTime / duration;
		bool finished = false;
		if (style == Style.Loop) {
			tweenFactor -= (float)Math.Floor(tweenFactor);
		} else if (style == Style.PingPong && (tweenFactor > 1f || tweenFactor < 0f)) {
			direction = -direction;
			tweenFactor = tweenFactor > 1f ? 2f - tweenFactor : -tweenFactor;
		} else if (style == Style.Once && (direction > 0f ? tweenFactor >= 1f : tweenFactor <= 0f)) {
			tweenFactor = direction > 0f ? 1f : 0f;
			finished = true;
		}
		Sample();
		if (finished) {
			enabled = false;
			foreach (Action callback in onFinished.ToArray()) callback();
		}
	}

	void Sample() {
		float t = tweenFactor;
		if (method == Method.BounceIn) t = 1f - Bounce(1f - t);
		if (method == Method.BounceOut) t = Bounce(t);
		OnUpdate(t);
	}

	// A fall from 0 that lands on 1 with three smaller bounces.
	static float Bounce(float t) {
		if (t < 1f / 2.75f) return Parabola(t);
		if (t < 2f / 2.75f) return Parabola(t - 1.5f / 2.75f) + 0.75f;
		if (t < 2.5f / 2.75f) return Parabola(t - 2.25f / 2.75f) + 0.9375f;
		return Parabola(t - 2.625f / 2.75f) + 0.984375f;
	}

	static float Parabola(float t) { return 7.5625f * t * t; }

	protected abstract void OnUpdate(float t);
}

public class TweenPosition : UITweener {
	public Vector3 from, to;
	protected override void OnUpdate(float t) { transform.localPosition = Vector3.Lerp(from, to, t); }
}

public class TweenScale : UITweener {
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void OnUpdate(float t) { transform.localScale = Vector3.Lerp(from, to, t); }
}

public class TweenRotation : UITweener {
	public Vector3 from, to;
	protected override void OnUpdate(float t) { transform.rotation = Quaternion.Euler(Vector3.Lerp(from, to, t)); }
}
