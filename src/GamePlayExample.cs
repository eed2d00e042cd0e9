/*
 * Shows the stored coin total every physics step and starts purchases of two product ids through
 * GameBillingManagerExample.
 */
using UnityEngine;

public class GamePlayExample : MonoBehaviour {
	
	
	public GameObject[] objectToEnbaleOnInit;
	public GameObject[] objectToDisableOnInit;
	public DefaultPreviewButton[] initBoundButtons;
	
	
	
	
	public SA_Label coinsLable;
	public SA_Label boostLabel;

	void Awake() {




	}

	void FixedUpdate() {

				// Polled each step, so balance changes made elsewhere appear here.
				coinsLable.text = "Total Coins: " + GameDataExample.coins.ToString();

	}

	public void AddCoins() {

		GameBillingManagerExample.purchase("small_coins_bag2");

	}

	public void Boost(){

		GameBillingManagerExample.purchase("coins_bonus");

	}

}
