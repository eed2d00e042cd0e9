/*
 * Click handler for a menu button, where Nom_GameObject_Menu picks the action. Actions include
 * opening the new-villager or shop menu, buying energy, divins or an angel with coins, starting an
 * in-app purchase, or showing an invite or rating popup. The menu with that name is looked up
 * first. Only if it exists and no action cleared ScreenPlacement is it moved to the camera's x and
 * y at the end. The dialog callbacks react to the popups' results.
 */
using System.IO;
using UnityEngine;

public class LancerUnMenu : MonoBehaviour {

	public string Nom_GameObject_Menu;
	bool ScreenPlacement = true;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void OnMouseUp() 
		{
		SoundEffectsHelper.Instance.MakeClicSound();
		Debug.Log("CLICK BEBE "+Quest_bt_script.Quest_current);
		GameObject gamenu = GameObject.Find(Nom_GameObject_Menu);
		// ScreenPlacement ends true only when a menu with that name exists; purchase actions clear
		// it again so nothing is moved.
		ScreenPlacement = false;
		if (gamenu != null) {
			Debug.Log(gamenu.name+" CLICK BEBE "+Nom_GameObject_Menu);
			ScreenPlacement = true;
		}



			if (Nom_GameObject_Menu == "Menu_NewVillageois") {

			if (Quest_bt_script.Quest_current == 7){Quest_bt_script.NextQuest();} //Quest
			// Cost grows with the square of the population: 4 inhabitants give 16 times 3, so 48
			// food.
			Nombre_Habitants.PrixNewVillageois = ((int) Mathf.Pow(Nombre_Habitants.quantity, 2))*3;
			Cree_hab_sort script = gamenu.gameObject.GetComponent<Cree_hab_sort>();
			// Writing the price into the menu's Cree_hab_sort keeps its affordability check equal
			// to the amount deducted.
			script.prix = Nombre_Habitants.PrixNewVillageois;
			
			GameObject TextPrixNourritureNewHab = GameObject.Find("TextPrixNourritureNewHab");
			TextPrixNourritureNewHab.GetComponent<TextMesh>().text = "x"+Nombre_Habitants.PrixNewVillageois;
				if (SauvegardeScript.Langue != "French") {
					GameObject TextBatAchat = GameObject.Find("TextBatAchat");
					TextBatAchat.GetComponent<TextMesh>().text = "Create";
				}
				
			}

		if (Nom_GameObject_Menu == "Menu_Achat") {
			//animation bouton shop
			GameObject.Find("Bt_Shop").GetComponent<Animator>().speed = 0;
			// With speed set to 0 just before, playing from time 0 holds the shop button on its
			// first frame.
			GameObject.Find("Bt_Shop").GetComponent<Animator>().Play ("ShopAnimBouton",0,0.0f);
			SoundEffectsHelper.Instance.MakeClicSound();
			GameBillingManagerExample.init();
			
			GameObject camera = GameObject.Find("Camera");
			// The camera moves first, so the final placement puts the shop menu at x -6, y 5 as
			// well.
			camera.transform.position = new Vector3(-6f,5f,camera.transform.position.z);

			GameObject Goldtext = GameObject.Find("Goldtext");
			// The gold shown comes from the saved "coins" preference rather than from
			// GameDataExample.coins.
			Goldtext.GetComponent<TextMesh>().text = ": "+PlayerPrefs.GetInt("coins");
				
		}




		if (Nom_GameObject_Menu == "PAYLVL1") {
			SoundEffectsHelper.Instance.MakeClicSound();
			// Each PAYLVL button starts a billing purchase of a different coin product.
			GameBillingManagerExample.purchase("coins_bonus");
			ScreenPlacement= false;
		}
		if (Nom_GameObject_Menu == "PAYLVL2") {
			SoundEffectsHelper.Instance.MakeClicSound();
			GameBillingManagerExample.purchase("moyengold");
			ScreenPlacement= false;
		}
		if (Nom_GameObject_Menu == "PAYLVL3") {
			SoundEffectsHelper.Instance.MakeClicSound();
			GameBillingManagerExample.purchase("biggold");
			ScreenPlacement= false;
		}
		
		if (Nom_GameObject_Menu == "EndurancePlus") {
			// Energy costs 10 coins for 100 points; divins below cost 5 coins for 100.
			if (GameDataExample.coins >= 10){
				SoundEffectsHelper.Instance.MakebuySound();
				Nombre_endurances.AddPoint(100);
				AndroidToast.ShowToastNotification("Energy + 100",1);
				GameDataExample.SubCoins(10);
				SpecialEffectsHelper.Instance.FireworkF(transform.position);

			} else { 
				SoundEffectsHelper.Instance.MakeClicSound();
				SpecialEffectsHelper.Instance.Sad(transform.position);
			 }
			ScreenPlacement= false;
			}
		
		if (Nom_GameObject_Menu == "DivinsPlus") {
			if (GameDataExample.coins >= 5){
				SoundEffectsHelper.Instance.MakebuySound();
				Nombre_divins.AddPoint(100);
				AndroidToast.ShowToastNotification("Divins + 100",1);
				SpecialEffectsHelper.Instance.FireworkF(transform.position);
				GameDataExample.SubCoins(5);
			} else { 
				SoundEffectsHelper.Instance.MakeClicSound();
				SpecialEffectsHelper.Instance.Sad(transform.position);
			 }
			ScreenPlacement= false;
		}
		if (Nom_GameObject_Menu == "Friends") {

				SoundEffectsHelper.Instance.MakeClicSound();

				DialogPopUp();


			}
		
		
		
		//↓ Achat son/image
		if (Nom_GameObject_Menu == "Angel2") {

			ScreenPlacement= false;
			// The angel costs 5 coins and joins through New_Villageois under the name "Super
			// Angel".
			if (GameDataExample.coins >= 5){
				SoundEffectsHelper.Instance.MakebuySound();

				Nombre_Habitants.New_Villageois("Super Angel", "Angel2B", 40, 2,20 , 100, 0,0, "repos",0,0);
				if (SauvegardeScript.Langue == "French") {
					AndroidToast.ShowToastNotification("Un ange est arrivé",1); 
				} else {
					AndroidToast.ShowToastNotification("Ange coming !",1);
				}
				GameDataExample.SubCoins(5); 

				SpecialEffectsHelper.Instance.FireworkF(GameObject.Find("AllStuff2_13").transform.position);
				SpecialEffectsHelper.Instance.Star(GameObject.Find("AllStuff2_13").transform.position);

				// Lowers the parent panel to y -10, then centres the camera on AllStuff2_13, where
				// the effects are played.
				transform.parent.transform.position = new Vector3(transform.parent.transform.position.x, -10f, transform.parent.transform.position.z);
				
				//camera automatique vers l'ange
					GameObject camera = GameObject.Find("Camera");
					SoundEffectsHelper.Instance.MakeBuildingSoundfini();

				camera.transform.position = new Vector3(GameObject.Find("AllStuff2_13").transform.position.x,GameObject.Find("AllStuff2_13").transform.position.y,camera.transform.position.z);
			} else { 
				SoundEffectsHelper.Instance.MakeClicSound();
				SpecialEffectsHelper.Instance.Sad(transform.position);
			}
		}
		
		if (Nom_GameObject_Menu == "Votez") {
			string RateDescription = "If you enjoy Celtic Village, please take a moment to rate it. Thanks for your support!";
			string RateUrl = "market://details?id=YOUR_APP_ID";
			string RateTitle = "Rate Us";

			if (SauvegardeScript.Langue == "French") {
				RateDescription = "Encourage Celtic Village, en notant le jeu sur Google Play. Merci pour vos encouragements!";
				RateTitle = "Note Celtic Village";
			}
			// Only the title and text change with language; the result goes to OnRatePopUpClose.
			AndroidRateUsPopUp rue = AndroidRateUsPopUp.Create(RateTitle, RateDescription, RateUrl);
			rue.OnComplete += OnRatePopUpClose;
		}
		
		
		
		if (ScreenPlacement) {
			//lance le menu achat ou autre a cette position logique
			GameObject ObjectCamera = GameObject.Find("Camera");
			gamenu.gameObject.transform.position = new Vector3(ObjectCamera.gameObject.transform.position.x, ObjectCamera.gameObject.transform.position.y, gamenu.gameObject.transform.position.z);
		}
	}
	
	/// <summary>
	/// Shows an invite dialog in English or French; OnDialogClose handles the answer.
	/// </summary>
	void DialogPopUp() {

		if (SauvegardeScript.Langue != "French") {
			AndroidDialog dialog = AndroidDialog.Create(
				"Invitation", 
				"Add 5 friends to play Celtic Village II, and win +50/50 of energy.");

			dialog.OnComplete += OnDialogClose;
		} else {

			AndroidDialog dialog = AndroidDialog.Create(
				"Invitation", 
				"Invite 5 amis a jouer a Celtic Village II et debloquer un bonus de +50/50 d'energie.");
			
			dialog.OnComplete += OnDialogClose;

		}
	}
	void OnDialogClose (AndroidDialogResult result) {
		switch(result) {
		// Yes opens a Facebook share page carrying SauvegardeScript.ID_USER, with the page chosen
		// by language; No does nothing.
		case AndroidDialogResult.YES:
			if (SauvegardeScript.Langue != "French") {
				Application.OpenURL("https://m.facebook.com/sharer.php?u=http://www.hamlet-play.example/Dorsania_Celtic1_en.php?iduser=" + SauvegardeScript.ID_USER + "&typegift=Celtic1&action=Add");
			} else {
				Application.OpenURL("https://m.facebook.com/sharer.php?u=http://www.hamlet-play.example/Dorsania_Celtic1.php?iduser=" + SauvegardeScript.ID_USER + "&typegift=Celtic1&action=Add");
			}
		
				break;
		case AndroidDialogResult.NO:					
			break;
		}
	}
		
	void OnRatePopUpClose(AndroidDialogResult result) {
		switch(result) {
		case AndroidDialogResult.RATED:
			
			break;
		case AndroidDialogResult.REMIND:
			
			break;
		case AndroidDialogResult.DECLINED:
			
			break;
		}
		
		// Every result, including ones not listed in the switch, ends in a message naming the
		// button pressed.
		AndroidNative.showMessage("Result", result.ToString() + " button pressed");
	}

}
