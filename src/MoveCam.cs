/*
 * Pans the object carrying this script with a left-mouse drag. A press stores the mouse and object
 * positions; while the button is held, LeftMouseDrag moves the object opposite to the pointer's
 * world-space travel, so the scene follows the pointer, then clamps x to -7..4.5 and y to
 * -0.5..4.2.
 */
using UnityEngine;

public class MoveCam : MonoBehaviour {
	private float h;
	private float v;
	public float speed = 0.5f;
	private Vector3 hit_position = Vector3.zero;
	private Vector3 current_position = Vector3.zero;
	private Vector3 camera_position = Vector3.zero;
	
	
	private
		void start () {
	}
	
	private void Update() {
		
		if (Input.GetMouseButtonDown(0)){
			hit_position  = Input.mousePosition;
			camera_position = transform.position;
		}
		
		if (Input.GetMouseButton(0)){
			current_position = Input.mousePosition;
			LeftMouseDrag();
			// Screen y counts from the bottom, so holding at or below a quarter of the height,
			// e.g. 200 on an 800-pixel screen, leaves the menu icons up.
			if(Input.mousePosition.y>Screen.height/4){
				MenuScript.Desactive_icone();
			}
		}
	}
	
	void LeftMouseDrag()
	{
		// Both screen points get the same depth, so their world difference is the drag alone.
		current_position.z = hit_position.z = camera_position.y;
		
		GameObject Camera = GameObject.Find("Camera");
		Vector3 direction = Camera.camera.ScreenToWorldPoint(current_position)-Camera.camera.ScreenToWorldPoint(hit_position);
		
		direction *= -1;
		Vector3 position = camera_position + direction;
		
		
		transform.position=position;

		
		if(gameObject.transform.position.x>4.5f){
			gameObject.transform.position =new Vector3(4.5f,gameObject.transform.position.y,0);
		}else if(gameObject.transform.position.x<-7){
			gameObject.transform.position =new Vector3(-7f,gameObject.transform.position.y,0);
		}
		if(gameObject.transform.position.y<-0.5f){
			gameObject.transform.position =new Vector3(gameObject.transform.position.x,-0.5f,0);
		}else if(gameObject.transform.position.y>4.2){
			gameObject.transform.position =new Vector3(gameObject.transform.position.x,4.2f,0);
		}
		
	}

}
