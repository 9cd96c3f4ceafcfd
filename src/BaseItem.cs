using UnityEngine;

/// <summary>
/// An item that a menu shows, named by its image.
/// </summary>
public class BaseItem : MonoBehaviour {
	public string imageName;
}
