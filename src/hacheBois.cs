/*
 * Component holding an ArbreScript reference, with empty Unity callbacks.
 */
using UnityEngine;

public class hacheBois : MonoBehaviour {
	public ArbreScript arbre;
	void Start () {
	}
	
	void Update () {
		
	}
	void OnTriggerStay2D(Collider2D coll) {
	}

		
	public void moving_arbre(){
	}
}
