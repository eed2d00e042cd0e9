/*
 * Keeps the coin balance in PlayerPrefs under the key "coins" and writes each new total onto the
 * TextMesh of the scene object named Goldtext. Adding coins also shows a toast, plays a buy sound
 * and spawns a star effect at that label.
 */
using UnityEngine;

public class GameDataExample {
    public static int coins{
        get{
            if (PlayerPrefs.HasKey("coins"))
                return PlayerPrefs.GetInt("coins");
            else
                return 0;    
        }
    }
    public static void AddCoins(int amount){
		
	 // A missing key reads as 0, so adding 50 on first use stores 50.
	 int c = amount + PlayerPrefs.GetInt("coins");
     PlayerPrefs.SetInt("coins", c);
     GameObject l=GameObject.Find("Goldtext");
     l.GetComponent<TextMesh>().text = ": " + c; 
     AndroidToast.ShowToastNotification("+" + amount + " GOLD",1);
     SoundEffectsHelper.Instance.MakebuySound();
     SpecialEffectsHelper.Instance.Star(new Vector3(l.transform.position.x, l.transform.position.y, l.transform.position.z));
    }


    public static void SubCoins(int amount){
     // Nothing stops the total going below zero: 20 minus 30 stores -10.
     int c= (PlayerPrefs.GetInt("coins")-amount);
     PlayerPrefs.SetInt("coins",c);
     GameObject l=GameObject.Find("Goldtext");
     l.GetComponent<TextMesh>().text = ": " + c;     
    }	
	public static void UpdateAFF(){
     GameObject l=GameObject.Find("Goldtext");
     l.GetComponent<TextMesh>().text = ": " + PlayerPrefs.GetInt("coins");     
	}
}
