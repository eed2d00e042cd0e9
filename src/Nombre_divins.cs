/*
 * Holds the divine-point stock, saved under "divins2", and shows or hides the buttons under
 * "pouvoir_bt" depending on whether at least 30 points are available. Gains advance quest 23 at
 * 100 or more and quest 26 at 350 or more.
 */
using UnityEngine;

public class Nombre_divins : MonoBehaviour
{

    public static int quantity = 20;
    public static int quantity_max = 100;

    public static void AddPoint(int pts)
    {
        quantity += pts;
        PlayerPrefs.SetInt("divins2", quantity);
        if (Quest_bt_script.Quest_current == 23 && quantity >99)
        {
            Quest_bt_script.NextQuest();
        }
        if (Quest_bt_script.Quest_current == 26 && quantity > 349)
        {
            Quest_bt_script.NextQuest();
        }

     


        // 30 is the visibility threshold used by all three checks: adding up to 30 or more shows
        // every child of "pouvoir_bt", and dropping below 30 hides them.
        if (quantity > 29) {

			GameObject menu_ressources = GameObject.Find("pouvoir_bt");

			foreach(Transform child in menu_ressources.transform)
			{
				child.transform.renderer.enabled = true;
			}
		}


    }

	public static void SubPoint(int pts)
	{
        quantity -= pts;
        PlayerPrefs.SetInt("divins2", quantity);

		if (quantity < 30) {

			GameObject menu_ressources = GameObject.Find("pouvoir_bt");
			
			foreach(Transform child in menu_ressources.transform)
			{
				child.transform.renderer.enabled = false;
			}
		}
	}

	// Use this for initialization
	void Start ()
	{


		// Start applies the same rule, so a stock already below 30 begins with the buttons hidden.
		// GameObject.Find must succeed here or the loop throws.
		if (quantity < 30) {
			
			GameObject menu_ressources = GameObject.Find("pouvoir_bt");
			
			foreach(Transform child in menu_ressources.transform)
			{
				child.transform.renderer.enabled = false;
			}
		}

	}
	
	void OnDestroy()
	{
	}
	void FixedUpdate()
	{
		if (quantity > quantity_max)
		{
			renderer.material.color = Color.red;
		}else
		{
			renderer.material.color = Color.white;
		}
		GetComponent<TextMesh>().text = string.Empty + quantity + "/" + quantity_max;
	}
}
