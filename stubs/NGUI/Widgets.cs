// Replacement for the NGUI widgets, panels and drag and drop members that the scripts call, written
// from their callers. Nothing is drawn: a widget keeps the state that the scripts set.
using System;
using UnityEngine;

public class UISprite : MonoBehaviour {
	public string spriteName;
	public Color color = Color.white;

	// Would size the widget to its sprite; there is no size to keep here.
	public void MakePixelPerfect() {
	}
}

public class UITexture : MonoBehaviour {
	public Texture mainTexture;

	// Would size the widget to its texture; there is no size to keep here.
	public void MakePixelPerfect() {
	}
}

public class UIButton : MonoBehaviour {
	public string normalSprite;
}

public class UIProgressBar : MonoBehaviour {
	float current;

	public float value {
		get { return current; }
		set { current = Math.Clamp(value, 0f, 1f); }
	}
}

// NGUI keeps this alpha on its widget; the scripts let it pass 1 and 0.
public class AnimatedAlpha : MonoBehaviour {
	public float alpha = 1f;
}

public class UIPanel : MonoBehaviour {
	public Vector2 clipOffset;
	public Vector4 clipRange;
	public Transform cachedTransform { get { return transform; } }
	public GameObject cachedGameObject { get { return gameObject; } }
}

public class UIScrollView : MonoBehaviour {
	public UIPanel panel { get { return GetComponent<UIPanel>(); } }
}

public class UIGrid : MonoBehaviour {
	public float cellWidth = 200f;
}

// Springs a panel's position to the target over frames, moving its clip offset the other way so that
// the content scrolls.
public class SpringPanel : MonoBehaviour {
	public Vector3 target;
	public float strength = 10f;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength) {
		SpringPanel spring = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
		spring.target = pos;
		spring.strength = strength;
		spring.enabled = true;
		return spring;
	}

	void Update() {
		Vector3 before = transform.localPosition;
		Vector3 after = Vector3.Lerp(before, target, 1f - (float)Math.Exp(-strength * Time.deltaTime));
		if ((target - after).magnitude < 0.01f) {
			after = target;
			enabled = false;
		}
		transform.localPosition = after;
		UIPanel panel = GetComponent<UIPanel>();
		panel.clipOffset = new Vector2(panel.clipOffset.x - (after.x - before.x), panel.clipOffset.y - (after.y - before.y));
	}
}

public static class NGUITools {
	public static GameObject AddChild(GameObject parent, GameObject prefab) {
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.rotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		return go;
	}

	public static void Destroy(UnityEngine.Object obj) {
		UnityEngine.Object.Destroy(obj);
	}

	public static T FindInParents<T>(GameObject go) where T : Component {
		for (Transform t = go.transform; t != null; t = t.parent) {
			T found = t.GetComponent<T>();
			if (found != null) return found;
		}
		return null;
	}
}

public class UICamera : MonoBehaviour {
	// Where the last touch hit, for what a drop places.
	public static RaycastHit lastHit;
}

public class UIDragDropItem : MonoBehaviour {
	Transform startParent;
	Vector3 startPosition;

	protected virtual void OnDragDropStart() {
		startParent = transform.parent;
		startPosition = transform.localPosition;
	}

	// Dropped where nothing takes it: back where the drag started.
	protected virtual void OnDragDropRelease(GameObject surface) {
		transform.parent = startParent;
		transform.localPosition = startPosition;
	}
}

public class ExampleDragDropSurface : MonoBehaviour {
	public bool rotatePlacedObject = false;
}
