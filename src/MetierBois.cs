using UnityEngine;

/// <summary>
/// A job zone marker that is hidden at start.
/// </summary>
public class MetierBois : MonoBehaviour {
	public string zonename = "ZoneBois";
	void Start () {
		this.renderer.enabled=false;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
