/*
 * Pages a technology panel between two pages: TECHNO1 to TECHNO3 on the first, TECHNO4 and TECHNO5
 * on the second. The same script sits on the next and previous buttons, told apart by page. Each
 * click shows one page, hides the other, and swaps which of the two buttons is visible. Start
 * hides the previous button and the second page, so the panel opens on the first.
 */
using UnityEngine;

public class bt_next_techno : MonoBehaviour
{
	/// <summary>
	/// 1 for the next button, -1 for the previous one; any other value only plays the click and
	/// logs.
	/// </summary>
	public int page;
	public GameObject OBJ_BT_NEXT;
	public GameObject OBJ_BT_PREVIOUS;
	
	public GameObject TECHNO1;
	public GameObject TECHNO2;
	public GameObject TECHNO3;
	public GameObject TECHNO4;
	public GameObject TECHNO5;
	public GameObject TECHNO6;
	
	void Start()
	{
		OBJ_BT_PREVIOUS.renderer.enabled=false;
		desactive_page1();
		
	}
	
	void OnMouseUp(){
		SoundEffectsHelper.Instance.MakeClicSound();
		Debug.Log ("CLICK NEXT");
		if(page==1){//NEXT page(1)
			OBJ_BT_PREVIOUS.renderer.enabled=true;
			desactive_page0();
			active_page1();
			OBJ_BT_NEXT.renderer.enabled=false;
		}if(page==-1){//PREVIOUS <-
			OBJ_BT_PREVIOUS.renderer.enabled=false;
			active_page0();
			desactive_page1();
			OBJ_BT_NEXT.renderer.enabled=true;
		}
	}
	
	/// <summary>
	/// Showing re-enables each button's renderer, its collider and its children's renderers, except
	/// children named "OMBRE_EST_VOUS", which stay hidden.
	/// </summary>
	void active_page0(){
		TECHNO1.transform.renderer.enabled=true;
		TECHNO1.collider2D.enabled=true;
		foreach (Transform child in TECHNO1.transform) {
			if(child.name!="OMBRE_EST_VOUS"){
				child.transform.renderer.enabled = true;
			}
		}
		TECHNO2.transform.renderer.enabled=true;
		TECHNO2.collider2D.enabled=true;
		foreach (Transform child in TECHNO2.transform) {
			if(child.name!="OMBRE_EST_VOUS"){
				child.transform.renderer.enabled = true;
			}
		}
		TECHNO3.transform.renderer.enabled=true;
		TECHNO3.collider2D.enabled=true;
		foreach (Transform child in TECHNO3.transform) {
			if(child.name!="OMBRE_EST_VOUS"){
				child.transform.renderer.enabled = true;
			}
		}
	}
	
	/// <summary>
	/// Hiding turns off every child's renderer, OMBRE_EST_VOUS included, and the 2D collider, so
	/// hidden buttons take no mouse events, and calls desactive_validation on each button's
	/// Techno_Bt.
	/// </summary>
	void desactive_page0(){
		TECHNO1.transform.renderer.enabled=false;
		TECHNO1.collider2D.enabled=false;
		TECHNO1.gameObject.GetComponent<Techno_Bt>().desactive_validation();
		foreach (Transform child in TECHNO1.transform) {
			child.transform.renderer.enabled = false;
			Debug.Log("NAME CHILD :"+child.name);
		}
		TECHNO2.gameObject.GetComponent<Techno_Bt>().desactive_validation();
		TECHNO2.transform.renderer.enabled=false;
		TECHNO2.collider2D.enabled=false;
		foreach (Transform child in TECHNO2.transform) {
			child.transform.renderer.enabled = false;
		}
		TECHNO3.gameObject.GetComponent<Techno_Bt>().desactive_validation();
		TECHNO3.transform.renderer.enabled=false;
		TECHNO3.collider2D.enabled=false;
		foreach (Transform child in TECHNO3.transform) {
			child.transform.renderer.enabled = false;
		}
	}
	/// <summary>
	/// Hides TECHNO4 and TECHNO5 the same way, so each must carry a Techno_Bt component.
	/// </summary>
	void desactive_page1(){
		TECHNO4.collider2D.enabled=false;
		TECHNO4.transform.renderer.enabled=false;
		TECHNO4.gameObject.GetComponent<Techno_Bt>().desactive_validation();
		foreach (Transform child in TECHNO4.transform) {
			child.transform.renderer.enabled = false;
		}
		TECHNO5.collider2D.enabled=false;
		TECHNO5.transform.renderer.enabled=false;
		TECHNO5.gameObject.GetComponent<Techno_Bt>().desactive_validation();
		foreach (Transform child in TECHNO5.transform) {
			child.transform.renderer.enabled = false;
		}
	}
	void active_page1(){
		TECHNO4.collider2D.enabled=true;
		TECHNO4.transform.renderer.enabled=true;
		foreach (Transform child in TECHNO4.transform) {
			if(child.name!="OMBRE_EST_VOUS"){
				child.transform.renderer.enabled = true;
			}
		}
		TECHNO5.collider2D.enabled=true;
		TECHNO5.transform.renderer.enabled=true;
		foreach (Transform child in TECHNO5.transform) {
			if(child.name!="OMBRE_EST_VOUS"){
				child.transform.renderer.enabled = true;
			}
		}
	}
}
