using UnityEngine;

public class ZoneReposScript : MonoBehaviour {

	public float positionnement = 0f;
	public float newplace = 0f;
	// Use this for initialization
	void Start () {
		this.renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void positionnementRepos(){
		// Float Random.Range includes both ends, so the value lies between -1 and 2.
		newplace = Random.Range(-1f,2f);
	}
}
