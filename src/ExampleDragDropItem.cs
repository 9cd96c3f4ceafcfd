/*
 * Drops the dragged item onto a surface carrying ExampleDragDropSurface by spawning the prefab as
 * its child at the last UI raycast hit, optionally aligned to the hit normal, then destroying the
 * dragged item; other drops use the base behaviour.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Drag and Drop Item (Example)")]
public class ExampleDragDropItem : UIDragDropItem
{
	public GameObject prefab;

	protected override void OnDragDropRelease (GameObject surface)
	{
		if (surface != null)
		{
			var pt = surface.GetComponent<ExampleDragDropSurface>();

			if (pt != null)
			{
				var go = NGUITools.AddChild(pt.gameObject, prefab);
				go.transform.localScale = pt.transform.localScale;
				var colliderEnabled = go.GetComponent<BoxCollider>().enabled;
				print("Lipstick Collidre "+colliderEnabled);
				
				var tra = go.transform;
				tra.position = UICamera.lastHit.point;

				if (pt.rotatePlacedObject)
					tra.rotation = Quaternion.LookRotation(UICamera.lastHit.normal) * Quaternion.Euler(90f, 0f, 0f);
				
				// Returning here skips the base release handling, so it runs only when nothing was
				// placed.
				NGUITools.Destroy(gameObject);
				return;
			}
		}
		base.OnDragDropRelease(surface);
	}
}
