/*
 * Manages player level, experience and research points, all persisted in PlayerPrefs. AddPoint
 * accumulates xp and calls AddLvl when xp passes xpnext; AddLvl in turn calls AddPoint(0), so one
 * large gain can grant several levels. On this object the level is displayed, the label bounces up
 * and eases back with SmoothDamp whenever xp or level changes, and a click fills in and moves the
 * "Info_lvl" panel.
 */
using UnityEngine;

public class Nombre_lvlxp : MonoBehaviour
{

	public static int lvl = 1;
	public static int xp;
	/// <summary>
	/// Threshold for the next level, always lvl² × 2 + 100: 102 at level 1, 108 at level 2.
	/// </summary>
	public static int xpnext;
	public static int Pts_techno;
	Vector3 target;
	Vector3 targetUP;
	private float smoothTime = 0.3F;
	private Vector3 velocity = Vector3.zero;
	
	
	int quantityex;
	int xpex;
	private GameObject Menu;
	
	public static void AddPoint(int pts)
	{
		
		xp += pts;
		PlayerPrefs.SetInt("xp", xp);
		// The comparison is strictly greater, so xp equal to xpnext stays on the current level.
		if (xp > xpnext)
		{
			AddLvl();
		}
	}

    public static void SubPointTechno(int pts)
    {

        Pts_techno -= pts;
        PlayerPrefs.SetInt("Pts_techno", Pts_techno);
        // Spending research points advances quest 41 when it is current.
        if (Quest_bt_script.Quest_current == 41)
        {
            Quest_bt_script.NextQuest();
        }
    }

    public static void AddLvl()
    {
      
		lvl++;
		Pts_techno++;
		// Subtracts the old threshold before it is recomputed for the new level; swapping these
		// two lines would subtract the wrong amount.
		xp = xp - xpnext;
		xpnext = (int) (Mathf.Pow (lvl, 2) * 2 + 100);
		PlayerPrefs.SetInt("Pts_techno", Pts_techno);
        PlayerPrefs.SetInt("xp", xp);
        PlayerPrefs.SetInt("lvl", lvl);
		// Rechecks the leftover xp. At level 1 with 300 xp, the first pass gives level 2 with 198
		// xp (threshold 108), the second gives level 3 with 90 xp (threshold 118), and then it
		// stops.
		AddPoint(0);
		// Below 75 energy a level also grants +25 energy; above 75 it grants only the research
		// point; at exactly 75 neither branch runs and no message is posted.
		if (Nombre_endurances.quantity < 75) 
		{
			WarningBulle.actualisation_info ("Niveau supérieur  Gain : \n 1 pts de recherche \n/ Energie +25", Color.green);
			if (SauvegardeScript.Langue != "French") {
				WarningBulle.actualisation_info("Level Up ! You Win: \n 1 pts of research \n/ Energy +25", Color.green);
				
			}
			Nombre_endurances.AddPoint (25);	
		}
		else if (Nombre_endurances.quantity > 75) 
		{
			WarningBulle.actualisation_info("Niveau supérieur  Gain : \n 1 pts de recherche", Color.green);
			if (SauvegardeScript.Langue != "French") {
				WarningBulle.actualisation_info("Level Up ! You Win: \n 1 pts of research", Color.green);
			}
		}
	}
	
	void Start ()
	{
		// Missing keys read as 0, so a first run starts at level 1 with 0 xp.
		xp = PlayerPrefs.GetInt ("xp");
		lvl = PlayerPrefs.GetInt ("lvl");
        Pts_techno = PlayerPrefs.GetInt("Pts_techno");
        if (lvl < 1) {
				lvl = 1;
		}
		 
		xpnext = (int) (Mathf.Pow (lvl, 2) * 2 + 100);
		Debug.Log ("------------------------------------------>XP : "+xp+"/"+xpnext);
		
		target = new Vector3 (transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
		
		targetUP = new Vector3 (transform.localPosition.x, transform.localPosition.y + 0.05f, transform.localPosition.z);
		// Seeded with the loaded level so FixedUpdate does not play the star effect at startup.
		quantityex = lvl;
	}
	
	void OnMouseUp()
	{
		SoundEffectsHelper.Instance.MakeClicSound();
		
		
		
		Debug.Log ("------------------------------------------>XP : "+xp+"/"+xpnext);
		Menu = GameObject.Find ("Info_lvl");
		if (Menu == null) {
			Debug.Log ("RIEN TROUVE EN INFO..DS..SD");
		} else {
			Debug.Log (" TROUVE EN INFO..DS..SD");
			GameObject camera = GameObject.Find ("Camera");
			
			GameObject.Find("textlvl").GetComponent<TextMesh>().text = "Niveau : " + lvl;
			GameObject.Find("textxp").GetComponent<TextMesh>().text ="Exp : "+xp+" / " + xpnext; 

			GameObject.Find ("textgem").GetComponent<TextMesh> ().text = "pts de recherche : " + Pts_techno;
			

			if (SauvegardeScript.Langue != "French") {
				GameObject.Find("textlvl").GetComponent<TextMesh>().text = "level : " + lvl;
				GameObject.Find("textxp").GetComponent<TextMesh>().text ="Exp : "+xp+" / " + xpnext; 
				GameObject.Find ("textgem").GetComponent<TextMesh> ().text = "pts of research : " + Pts_techno;
				GameObject.Find ("textInfolvl1").GetComponent<TextMesh> ().text = "Use the pts in research Building";
				GameObject.Find ("textInfolvl2").GetComponent<TextMesh> ().text = "";
				
			}
			
			
			// Places the panel left of and slightly above the camera, keeping the panel's own z.
			Menu.gameObject.transform.position = new Vector3 (camera.gameObject.transform.position.x - 3.0f, camera.gameObject.transform.position.y+0.5f, Menu.gameObject.transform.position.z);

		}
	}




	
	void FixedUpdate()
	{
		if (xp != xpex) {
			xpex = xp;
			// Snaps the label up by 0.05; the SmoothDamp below then brings it back to target.
			transform.localPosition = targetUP;
		}
		
		if (lvl != quantityex) {
			quantityex = lvl;
			transform.localPosition = targetUP;
			SpecialEffectsHelper.Instance.Star(new Vector3 (transform.position.x, transform.position.y, transform.position.z));
			
		}
		
		// The comparison uses two decimals, so damping stops once the label is within about 0.005
		// of its rest height.
		if (Mathf.RoundToInt (transform.localPosition.y * 100) != Mathf.RoundToInt (target.y * 100)) {
			transform.localPosition = Vector3.SmoothDamp (transform.localPosition, target, ref velocity, smoothTime);
		}
		GetComponent<TextMesh>().text = string.Empty + lvl;
	}
}
