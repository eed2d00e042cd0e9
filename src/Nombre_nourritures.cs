/*
 * Holds the food stock, saved under "nourritures", and shows it as quantity/quantity_max. The
 * label turns red when over capacity, or below 30 if this instance's alert flag is set. Gains
 * advance quest 29 once the stock reaches 500 or more.
 */
using UnityEngine;

public class Nombre_nourritures : MonoBehaviour {

    public static int quantity = 90;
    public static int quantity_max = 100;
    public bool alert = false;

    public static void AddPoint(int pts)
    {
        quantity += pts;
        PlayerPrefs.SetInt("nourritures", quantity);
        if (Quest_bt_script.Quest_current == 29 && quantity > 499)
        {
            Quest_bt_script.NextQuest();
        }
    }

    public static void SubPoint(int pts)
    {
        quantity -= pts;
        PlayerPrefs.SetInt("nourritures", quantity);
    }

    void Start()
	{
    }

    void FixedUpdate()
    {
        // The alert check comes first, so a low stock shows red even when it is within capacity.
        if (alert == true && quantity < 30)
        {
            renderer.material.color = Color.red;
        }
        else
       if (quantity > quantity_max )
        {
            renderer.material.color = Color.red;
        }else
        {
            renderer.material.color = Color.white;
        }
        GetComponent<TextMesh>().text = string.Empty + quantity + "/" + quantity_max;
    }
}
