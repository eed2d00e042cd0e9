/*
 * Moves a pointer arrow toward the object tied to the current quest step. Each frame it eases
 * toward targetPosition with SmoothDamp and pins z at 0.2, then reads
 * Quest_bt_script.Quest_current again to choose the target and an offset in that target's local
 * space. Some steps find characters by name each frame, others use the inspector fields, and
 * several steps reuse the same field. Past step 36 it aims at fin and removes itself a second
 * later.
 */
using UnityEngine;

public class flecheScript : MonoBehaviour {
	/// <summary>
	/// Targets by quest step; steps 0, 2, 4, 9 and 10 look up their targets by name instead.
	/// </summary>
	public Transform target;
	public Transform target1;
	public Transform target2;
	public Transform target3;
	public Transform target4;
	public Transform target5;
	public Transform target6;
	public Transform target7;
	public Transform target8;
	public Transform target9;
	public Transform target10;
	public Transform target11;
	public Transform target12;
	public Transform target13;
	public Transform target14;
	public Transform target15;
	public Transform target16;
	public Transform target17;
	public Transform target18;
	public Transform target19;
	public Transform target20;
	public Transform target21;
	public Transform target22;
	public Transform target23;
	public Transform target24;
	public Transform target25;
	public Transform target26;
	public Transform target27;
	public Transform target28;
	public Transform target29;
	public Transform target30;
	public Transform target31;
	public Transform target32;
	public Transform target33;
	public Transform target36;
	public Transform fin;

	
	/// <summary>
	/// World point the arrow eases toward, rebuilt each frame from the target.
	/// </summary>
	private Vector3 targetPosition;
	public float smoothTime = 0.3F;
	/// <summary>
	/// SmoothDamp state; it must last between frames for the easing to stay smooth.
	/// </summary>
	private Vector3 velocity = Vector3.zero;

		void Start (){
			// TransformPoint turns a local offset into world space: here one unit above the target
			// and 2 back along its local z, scaled by the target's scale.
			targetPosition = target.TransformPoint(0,1,-2);


		// Past step 15 the arrow starts 0.2 smaller on x and y.
		if (Quest_bt_script.Quest_current > 15 ){
				transform.localScale -=new Vector3(0.2f, 0.2f,0);
		}
		}

		void Update () {
			// smoothTime is about how long the arrow takes to reach the target; z is then forced
			// to 0.2 so the arrow keeps a fixed depth whatever the offset.
			transform.position = Vector3.SmoothDamp(transform.localPosition, targetPosition, ref velocity, smoothTime);
			transform.position = new Vector3(transform.localPosition.x, transform.localPosition.y, 0.2f);

		// The target is chosen after moving, so a new quest step is followed from the next frame.
		if (Quest_bt_script.Quest_current == 0 ){
			// These named characters are looked up with GameObject.Find on every frame of their
			// step.
			target = GameObject.Find("Kristy").transform;
			targetPosition = target.TransformPoint(0,1,-2);
		} else if (Quest_bt_script.Quest_current == 1 ){
				target = target1;
				targetPosition = target.TransformPoint(0,0.5f,-2);
		} else if (Quest_bt_script.Quest_current == 2 ){
					target = GameObject.Find("Jeanne").transform;
					targetPosition = target.TransformPoint(0,1,-2);
		} else if (Quest_bt_script.Quest_current == 3 ){
				target = target3;
				targetPosition = target.TransformPoint(0,0.5f,0);
		} else if (Quest_bt_script.Quest_current == 4 ){
					target = GameObject.Find("Herculy").transform;
					targetPosition = target.TransformPoint(0,1,-2);
		} else if (Quest_bt_script.Quest_current == 5 ){
				target = target5;
				targetPosition = target.TransformPoint(0,0.5f,-2);
		} else if (Quest_bt_script.Quest_current == 6 ){
				target = target6;
				targetPosition = target.TransformPoint(0,1f,0);
		} else if (Quest_bt_script.Quest_current == 7 ){
				target = target7;
				targetPosition = target.TransformPoint(0,0.8f,-1);
		} else if (Quest_bt_script.Quest_current == 8 ){
				target = target8;
				// Steps 7 and 8 use the same offset on different targets.
				targetPosition = target.TransformPoint(0,0.8f,-1);
		} else if (Quest_bt_script.Quest_current == 9 ){
			target = GameObject.Find("AllStuff2_13").transform;
			targetPosition = target.TransformPoint(0,1,-2);

		} else if (Quest_bt_script.Quest_current == 10 ){
			target = GameObject.Find("Kristy").transform;
			targetPosition = target.TransformPoint(0,1,-2);
		
		} else if (Quest_bt_script.Quest_current == 11 ){
			target = target11;
			targetPosition = target.TransformPoint(0,0.5f,0);
	
		} else if (Quest_bt_script.Quest_current == 12 ){
			target = target12;
			targetPosition = target.TransformPoint(0,0.5f,0);


		} else if (Quest_bt_script.Quest_current == 13 ){
			target = target13;
			targetPosition = target.TransformPoint(0,0.5f,0);
	
		} else if (Quest_bt_script.Quest_current == 14 ){
			target = target14;
			targetPosition = target.TransformPoint(0,1,-2);

		} else if (Quest_bt_script.Quest_current == 15 ){
			target = target15;
			targetPosition = target.TransformPoint(0,0.3f,-2);
		} else if (Quest_bt_script.Quest_current == 16 ){
			target = target16;
					targetPosition = target.TransformPoint(0,0.5f,0);

		} else if (Quest_bt_script.Quest_current == 17 ){
					target = target17;
					targetPosition = target.TransformPoint(0,1,-2);
					
		} else if (Quest_bt_script.Quest_current == 18 ){
			target = target18;
					targetPosition = target.TransformPoint(0,1,-2);
		} else if (Quest_bt_script.Quest_current == 19 ){
			target = target19;
			targetPosition = target.TransformPoint(0,1,-2);
		} else if (Quest_bt_script.Quest_current == 20 ){
			target = target20;
					targetPosition = target.TransformPoint(0,1,-2);
		} else if (Quest_bt_script.Quest_current == 21 ){
					// Steps 21 to 35 go back to earlier targets: 21 and 32 use target6, 22 and 33
					// target18, and 23, 26, 30 and 35 target14.
					target = target6;
			targetPosition = target.TransformPoint(0,1f,0);
		} else if (Quest_bt_script.Quest_current == 22 ){

			target = target18;
					targetPosition = target.TransformPoint(0,1f,0);
		} else if (Quest_bt_script.Quest_current == 23 ){
					target = target14;
					targetPosition = target.TransformPoint(0,1,0);
		
		} else if (Quest_bt_script.Quest_current == 24 ){
			target = target24;
			targetPosition = target.TransformPoint(0,1,-2);
		} else if (Quest_bt_script.Quest_current == 25 ){
			target = target19  ;
					targetPosition = target.TransformPoint(0,1,-2);
		} else if (Quest_bt_script.Quest_current == 26 ){
			target = target14;
					targetPosition = target.TransformPoint(0,1,0);
		} else if (Quest_bt_script.Quest_current == 27 ){
			target = target19  ;
					targetPosition = target.TransformPoint(0,1,0);
		} else if (Quest_bt_script.Quest_current == 28 ){ 
			target = target17;
					targetPosition = target.TransformPoint(0,1,0);
		} else if (Quest_bt_script.Quest_current == 29 ){
			target = target20;
					targetPosition = target.TransformPoint(0,1,0);
		} else if (Quest_bt_script.Quest_current == 30 ){
			target = target14;
					targetPosition = target.TransformPoint(0,1,0);
		} else if (Quest_bt_script.Quest_current == 31 ){
					target = target24;
					targetPosition = target.TransformPoint(0,1,0);
		} else if (Quest_bt_script.Quest_current == 32){
					target = target6;
			targetPosition = target.TransformPoint(0,1f,0);
		} else if (Quest_bt_script.Quest_current == 33 ){
			
			target = target18;
					targetPosition = target.TransformPoint(0,1f,0);
		} else if (Quest_bt_script.Quest_current == 34 ){ 
		target = target19  ;
					targetPosition = target.TransformPoint(0,1f,0);
		} else if (Quest_bt_script.Quest_current == 35 ){
		
			target = target14;
					targetPosition = target.TransformPoint(0,1,0);
		} else if (Quest_bt_script.Quest_current == 36 ){
			target = target36;
			targetPosition = target.TransformPoint(0,0.5f,0);
			
			
		} else if (Quest_bt_script.Quest_current >= 36 ){
						target = fin;
			targetPosition = target.TransformPoint(0,0.5f,0);
			Destroy (this,1);
		}
	}
}
