/*
 * Holds the global stone stock, saved under "pierres", and shows it as quantity/quantity_max in
 * red when above capacity. While quest 26 is current, AddPoint calls NextQuest once the stock
 * reaches 400 or more.
 */
using UnityEngine;

public class Nombre_pierres : MonoBehaviour
{

    public static int quantity = 80;
    public static int quantity_max = 100;

    public static void AddPoint(int pts)
    {
        quantity += pts;
        PlayerPrefs.SetInt("pierres", quantity);

        if (Quest_bt_script.Quest_current == 26 && quantity >= 400)
        {
            Quest_bt_script.NextQuest();
        }

    }

    public static void SubPoint(int pts)
    {
        quantity -= pts;
        PlayerPrefs.SetInt("pierres", quantity);

    }


    // Use this for initialization
    void Start()
    {
        // Placeholder text, replaced by the count on the first FixedUpdate.
        GetComponent<TextMesh>().text = "Hello";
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
}
