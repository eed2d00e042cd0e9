/*
 * Drags the object with the mouse at its original camera depth, holding the static lockmoving flag
 * at 1 from press until release.
 */
using UnityEngine;

[RequireComponent(typeof(MeshCollider))]
public class Draganddrop : MonoBehaviour
{
	public Camera cam;
	private Vector3 screenPoint;
	private Vector3 offset;
	public static int lockmoving = 0;

	void OnMouseDown()
	{
		lockmoving = 1;
		screenPoint = cam.WorldToScreenPoint(gameObject.transform.position);
	}

	void OnMouseDrag()
	{
		lockmoving = 1;
		// Reusing the press-time depth keeps the object in its plane.
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = cam.ScreenToWorldPoint(curScreenPoint);
		transform.position = curPosition;

	}
	void OnMouseUp()
	{
		lockmoving = 0;

	}
}
