/*
 * Close button: lowers its parent to y -10 and, if center_camera is set, returns the Camera to x
 * 0, y 0.
 */
using UnityEngine;

public class LacroixScript : MonoBehaviour {

	public bool center_camera;
	
	void OnMouseUp() {
		transform.parent.transform.position = new Vector3(transform.parent.transform.position.x, -10f, transform.parent.transform.position.z);
		
			//Recentrage zone de la camera
			if (center_camera) {
			GameObject camera = GameObject.Find("Camera");
			camera.transform.position = new Vector3(0f,0f,camera.transform.position.z);
			}
	}

}
