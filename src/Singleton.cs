using UnityEngine;

/// <summary>
/// Gives the one T in the scene, or makes it on a new object when there is none.
/// </summary>
public class Singleton<T> where T : MonoBehaviour {
	static private T instance;

	static public T Instance {
		get {
			if(instance==null){
				instance=Object.FindObjectOfType<T>();
				if(instance==null){
					instance=new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return instance;
		}
	}
}
