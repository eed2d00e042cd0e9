/*
 * Copies the shared resource slot count at start and hides the renderer.
 */
using UnityEngine;

public class JobPlace : MonoBehaviour {

	public int place_dispo = 1;

	// Use this for initialization
	void Start () {
		
		place_dispo = Nombre_Habitants.Place_dispo_ressources;
		
		
		renderer.enabled =false;

	}

}
