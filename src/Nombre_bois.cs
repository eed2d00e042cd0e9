/*
 * Holds the global wood stock and saves it under the "bois" PlayerPrefs key on every change. The
 * stock is shown as quantity/quantity_max, in red when over capacity, and adding wood advances
 * quest 25 once the stock reaches 350 or more.
 */
using UnityEngine;

public class Nombre_bois : MonoBehaviour {

    public static int quantity = 80;
    public static int quantity_max = 100;
    void Start()
    {
        // Placeholder text, replaced by the count on the first FixedUpdate.
        GetComponent<TextMesh>().text = "Hello World";
    }

    void OnDestroy()
    {
    }
    void FixedUpdate()
    {
        GetComponent<TextMesh>().text = string.Empty + quantity + "/" + quantity_max;
        if (quantity > quantity_max)
        {
            renderer.material.color = Color.red;
        }else
        {
            renderer.material.color = Color.white;
        }
    }

    public static void AddPoint(int pts)
    {
        quantity += pts;
        PlayerPrefs.SetInt("bois", quantity);
        if (Quest_bt_script.Quest_current == 25 && quantity > 349)
        {
            Quest_bt_script.NextQuest();
        }
    }

    public static void SubPoint(int pts)
    {
        quantity -= pts;
        PlayerPrefs.SetInt("bois", quantity);
    }
}
