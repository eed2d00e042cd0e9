/*
 * Buy panel for a building. actualisation_des_champs fills the panel's child text meshes, icon and
 * button from the public fields, and OnMouseUp tries the purchase. A purchase needs both wood and
 * stone. On success both are deducted, the selected building's Zone_BatimentsScript gets
 * build_Accord, and the panel is lowered to y = -5. On failure a sad effect plays and each
 * unaffordable price turns red until the next refresh.
 */
using UnityEngine;

public class Achat_BatScript : MonoBehaviour {

	public string quelbat;

	public int prixBois;
	public int prixPierre;
	public string TextTop;
	public string TextUnlock;
	public string iconebat;

	public string textprixBois;
	public string textprixPierre;
	public string textbatachat;
	public string textBatLvlx;

	public GameObject Batiments_selected;
	private Sprite SpriteIcone;
	public string SpriteIconeName;

	// Use this for initialization
	void Start () {

		foreach (Transform child in transform){
			if (child.name == "iconeBAT") {
			}
				
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp() {
		// Both stocks must cover their price before either is deducted, so a failed attempt costs
		// nothing.
		if (Nombre_bois.quantity >= prixBois && Nombre_pierres.quantity >= prixPierre) {
			Nombre_bois.SubPoint (prixBois);
			Nombre_pierres.SubPoint (prixPierre);

			Zone_BatimentsScript mscript = Batiments_selected.gameObject.GetComponent<Zone_BatimentsScript> ();
			mscript.build_Accord ();
			transform.position = new Vector3(transform.position.x, -5f, transform.position.z);

			
		} else {
			Vector3 pos = new Vector3(transform.position.x , transform.position.y , 0.5f);
			SpecialEffectsHelper.Instance.Sad(pos);
			
			// The two checks are separate, so with 3 wood for a price of 5 and enough stone, only
			// TextPrixBois turns red.
			if (Nombre_bois.quantity < prixBois){
				foreach (Transform child in transform){
					if (child.name == "TextPrixBois") {
						child.GetComponent<TextMesh>().color = Color.red;
					}
					
				}
			}
			if (Nombre_pierres.quantity < prixPierre ){
				foreach (Transform child in transform){
					if (child.name == "TextPrixPierre") {
						child.GetComponent<TextMesh>().color = Color.red;
					}
					
				}
			
			
			}
		}
		
	}
	
	public void actualisation_des_champs()
	{
		// Starting from 0.8 scale, the tween grows the panel to full size over 0.2 seconds, giving
		// a pop-in each time the fields are refreshed.
		gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0f);
		TweenScale script = TweenScale.Begin(gameObject, 0.2f, new Vector3(1f, 1f, 0.1f));
		script.method = UITweener.Method.EaseInOut;
		script.style = UITweener.Style.Once;
		
		SpriteIcone = Resources.Load<Sprite>(SpriteIconeName);

		foreach (Transform child in transform){
			if (child.name == "texttop") {
				TextMesh textChild = child.GetComponent<TextMesh>();
				textChild.text = TextTop;
			}
			else if (child.name == "textunlock") {
				TextMesh textChild = child.GetComponent<TextMesh>();
				textChild.text = TextUnlock;
			}
			else if (child.name == "TextPrixBois") {
				TextMesh textChild = child.GetComponent<TextMesh>();
				textChild.text = textprixBois;
				// Resetting to white clears any red left by an earlier failed purchase.
				textChild.color = Color.white;
			}
			else if (child.name == "TextPrixPierre") {
				TextMesh textChild = child.GetComponent<TextMesh>();
				textChild.text = textprixPierre;
				textChild.color = Color.white;
			}
			else if (child.name == "TextLvlBat") {
				TextMesh textChild = child.GetComponent<TextMesh>();
				textChild.text = textBatLvlx;
			}
			else if (child.name == "iconeBAT") {
				SpriteRenderer spriteICONE = child.GetComponent<SpriteRenderer>();
				spriteICONE.sprite = SpriteIcone;
			}
			else if (child.name == "TextBatAchat") {
				TextMesh textChild = child.GetComponent<TextMesh>();
				textChild.text = textbatachat;
				textChild.color = Color.white;
			}
			
			
			if (child.name == "boutton1") {
				SpriteRenderer spriteBTN = child.GetComponent<SpriteRenderer>();
				spriteBTN.enabled = true;
				collider2D.enabled = true;
			}
			// This test comes after the boutton1 enable, so for a "Prérequis" or "Locked" entry
			// the button sprite ends hidden and the panel's own collider is switched off, which
			// stops OnMouseUp from being called.
			if (textbatachat == "Prérequis" || textbatachat == "Locked") {
				
				if (child.name == "boutton1") {
					SpriteRenderer spriteBTN = child.GetComponent<SpriteRenderer>();
					spriteBTN.enabled = false;
				}
				collider2D.enabled = false;
			}
			
		}
		
		
		
	}
}
