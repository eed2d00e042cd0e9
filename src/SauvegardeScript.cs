/*
 * Loads and saves the village between sessions through PlayerPrefs and adds energy for time spent
 * away. Start reads the user ids and asks the account server in a coroutine. It translates the
 * scene texts when the system language is not French, seeds three villagers on a fresh game,
 * rebuilds every saved villager, restores resource counts and upgrade-based limits, and then pays
 * energy for the time away. The 'sysString' key holds a DateTime binary stamp shared by Start,
 * Check_gain_endurance and FixedUpdate: each payout restamps it, and FixedUpdate counts down from
 * it once per second to the next point. Villagers live in numbered slots written by
 * SaveStringArray and read back by GetStringArray.
 */
using UnityEngine;
using System;
using System.Collections;

public class SauvegardeScript : MonoBehaviour
{
    public float timelastgame;
    public float extimer;

    string minutesS,
    secondsS;

    /// <summary>
    /// Public static, so any script can read them: TimerEndurance is the countdown text built in
    /// FixedUpdate, and Langue is the system language name set in Start.
    /// </summary>
    public static string TimerEndurance, Langue;
    /// <summary>
    /// ID_USER is the account id from the server, ID_USER_PARTENAIRE is the friend count already
    /// paid for, and ID_USER_LEVEL is the second field of the server reply.
    /// </summary>
    public static int ID_USER, ID_USER_PARTENAIRE, ID_USER_LEVEL;
    int ID_USER_LVL;

    DateTime currentDate, oldDate;
    /// <summary>
    /// lastsecond and SecondNow let FixedUpdate act once per change of the clock's second rather
    /// than on every physics step.
    /// </summary>
    private int lastsecond;
    private int SecondNow;
    public static int timeZero;
    /// <summary>
    /// Minutes of absence per energy point; both the payout and the countdown use it.
    /// </summary>
    private float intervalbonus = 5;

    /////////////////////////////////////////////////////////
    /// METHODES
    /////////////////////////////////////////////////////////

    IEnumerator WaitForRequest(WWW www, int iduser, int info = 0)
    {
        // Yielding the WWW resumes the coroutine only once the request finishes, so everything
        // below runs frames after Start has moved on, by which time Langue is already set.
        yield return www;
        if (www.error == null)
        {
            Debug.Log("WWW Ok!: " + www.data);
            // An iduser of 0 means there is no account yet: the whole reply is taken as the new id
            // and kept in PlayerPrefs, so the next Start sends it.
            if (iduser == 0)
            {
                ID_USER = int.Parse(www.data);
                PlayerPrefs.SetInt("ID_USER", ID_USER);
            }
            else
            {
                // Otherwise the reply is read as friends then level, split on '&'; for example
                // '4&12' gives 4 friends and level 12.
                string[] VARONLINE_TAB = www.data.Split('&');
                ID_USER_LEVEL = int.Parse(VARONLINE_TAB[1]);
                int ID_USER_PARTENAIRETEMPS = int.Parse(VARONLINE_TAB[0]);
                // For user id 3 the friend count is taken as 5, whatever the server sends.
                if (ID_USER == 3) ID_USER_PARTENAIRETEMPS = 5;
                // Only newly added friends pay. With 2 already paid and 4 now, BonusEndCur is 2,
                // which gives 40 energy and a maximum of 100 + id0*20 + 40. Counts of 6 or more
                // pay nothing.
                int BonusEndCur = ID_USER_PARTENAIRETEMPS - ID_USER_PARTENAIRE;
                if (BonusEndCur > 0 && ID_USER_PARTENAIRETEMPS < 6)
                {
                    Nombre_endurances.AddPoint(20 * BonusEndCur);
                    int TechnoID0 = PlayerPrefs.GetInt("id0");
                    Nombre_endurances.quantity_max = 100 + (TechnoID0 * 20) + (ID_USER_PARTENAIRETEMPS * 10);
                    WarningBulle.actualisation_info("Gain amis : " + (20 * BonusEndCur), Color.green);
                    GameObject.Find("TextAmi5").GetComponent<TextMesh> ().text = ID_USER_PARTENAIRETEMPS + "/5 amis";
                    AndroidToast.ShowToastNotification("Energie gain : " + (20 * BonusEndCur) + " (" + ID_USER_PARTENAIRETEMPS + "/5 amis)", 1);
                    // Each message call overwrites the static banner text, so in English the
                    // second line replaces the French one within the same frame, while the warning
                    // sound plays for both.
                    if (Langue != "French")
                    {
                        WarningBulle.actualisation_info("Energy gain : " + (20 * BonusEndCur), Color.white);
                        GameObject.Find("TextAmi5").GetComponent<TextMesh> ().text = ID_USER_PARTENAIRETEMPS + "/5 friends";
                        AndroidToast.ShowToastNotification("Energy gain : " + (20 * BonusEndCur) + " (" + ID_USER_PARTENAIRETEMPS + "/5 friends)", 1);
                    }
                }
                // The count is stored even when nothing was paid, so a lower count replaces the
                // old one and friends counted again later pay again.
                PlayerPrefs.SetInt("ID_USER_PARTENAIRE", ID_USER_PARTENAIRETEMPS);
            }
        }
        else
        {
            Debug.Log("WWW Error: " + www.error);
        }
    }

    public static void LoadingUser_Info()
    {
    }

    void Start()
    {
        // Missing keys read as 0, so a first launch has no id and no paid friends.
        ID_USER = PlayerPrefs.GetInt("ID_USER");
        ID_USER_PARTENAIRE = PlayerPrefs.GetInt("ID_USER_PARTENAIRE");
        ID_USER_LVL = PlayerPrefs.GetInt("lvl");
        Debug.Log(ID_USER+" ID HAVE "+ ID_USER_PARTENAIRE);
        // Without an id, the server is asked to create one and the coroutine gets iduser 0.
        // Otherwise the id and level are sent, and the reply updates friends and level.
        if (ID_USER == 0)
        {
            string sitePath = "http://village-server.example/account.php?iduser=" + 0;
            WWW www = new WWW(sitePath);
            StartCoroutine(WaitForRequest(www, ID_USER));
        }
        else
        {
            string sitePath = "http://village-server.example/account.php?iduser=" + ID_USER+ "&LVL=" + ID_USER_LVL;
            WWW www = new WWW(sitePath);
            StartCoroutine(WaitForRequest(www, ID_USER, ID_USER_LVL));
        }
        Langue = Application.systemLanguage.ToString();
        GameObject.Find("Bt_Shop").GetComponent<Animator> ().speed = 0;
        // Shows the stored friend count at once; the coroutine rewrites it if new friends are
        // paid.
        GameObject.Find("TextAmi5").GetComponent<TextMesh> ().text = ID_USER_PARTENAIRE + "/5 amis";
        GameObject.Find("AddNewVillagois").GetComponent<TextMesh> ().text = "Nouveau\nvillagois";
        if (Langue != "French"){
            GameObject.Find("TextMagasin").GetComponent<TextMesh> ().text = "Shop";
            GameObject.Find("TextMagasin1").GetComponent<TextMesh> ().text = "Shop";
            GameObject.Find("TextAmi5").GetComponent<TextMesh> ().text = ID_USER_PARTENAIRE + "/5 friends";
            GameObject.Find("EnergieText").GetComponent<TextMesh> ().text = "Energy";
            GameObject.Find("EnergieText2").GetComponent<TextMesh> ().text = "Energy";
            GameObject.Find("AddNewVillagois").GetComponent<TextMesh> ().text = "New\nvillager";
            GameObject.Find("AddNewVillagoisBTTEXT").GetComponent<TextMesh> ().text = "Add";
            GameObject.Find("PUBTXT").GetComponent<TextMesh> ().text = "ADS";
            GameObject.Find("PUBTXT1").GetComponent<TextMesh> ().text = "ADS";
            GameObject.Find("PUBTXT2").GetComponent<TextMesh> ().text = "ADS";
            GameObject.Find("FreeEnergy").GetComponent<TextMesh> ().text = "Free Energy";
            GameObject.Find("FreeEnergy2").GetComponent<TextMesh> ().text = "Free Energy";
            GameObject.Find("RechercheT").GetComponent<TextMesh> ().text = "Technology research";
            GameObject.Find("RechercheT2").GetComponent<TextMesh> ().text = "Technology research";

        }

        print("DATE" + DateTime.Now.Ticks);

       // NEW STORY

        if (PlayerPrefs.GetInt("QuestID") == 0 && Nombre_Habitants.quantity < 1)
        {
            // A fresh game has QuestID 0 and no villagers. Three starting villagers go into slots
            // 1 to 3, divine points start at 20, and the energy stamp is set to now, so the first
            // Check_gain_endurance finds almost no time away.
            Debug.Log("NEW STORY" + Nombre_Habitants.quantity);
            // Field order must match GetStringArray: name, resource name, bag size, speed, age,
            // life, x, y, job, moving flag, slot id.
            SaveStringArray("1", new string[]{ "Kristy", "femme4", "10", "1.5", "40", "100", "1", "-0.35" ,"repos","0","1"});
            SaveStringArray("2", new string[]{ "Jeanne", "Bonus1", "10", "1" , "35", "100", "1.5","-0.351","repos","0","2"});
            SaveStringArray("3", new string[]{ "Herculy", "male1", "15", "0.9", "30", "100", "2.0","-0.352","repos","0","3"});
            Nombre_bois.AddPoint(0);
            Nombre_divins.quantity = 20;
            Nombre_divins.AddPoint(0);
            Nombre_nourritures.AddPoint(0);
            Nombre_pierres.AddPoint(0);
            Nombre_endurances.AddPoint(0);
            PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString()); 
            extimer = System.Convert.ToInt64(PlayerPrefs.GetString("sysString"));
            WarningBulle.actualisation_info("Nouvelle histoire ", Color.white);
            if (Langue != "French"){
                WarningBulle.actualisation_info("New Story ", Color.white);
            }

        }

        // Runs after the seeding, so the three new villagers are loaded along with any saved ones.
        chargement_des_villageois();

        Nombre_bois.quantity = PlayerPrefs.GetInt("bois");
        Nombre_divins.quantity = PlayerPrefs.GetInt("divins2");
        // More than 30 divine points turns on every renderer under the spell button.
        if (Nombre_divins.quantity > 30)
        {
            GameObject BT_SORTIL = GameObject.Find("pouvoir_bt");
            foreach (Transform child in BT_SORTIL.transform)
            {
                child.transform.renderer.enabled = true;
            }
        }
       
        Nombre_nourritures.quantity = PlayerPrefs.GetInt("nourritures");
        Nombre_pierres.quantity = PlayerPrefs.GetInt("pierres");
        Nombre_endurances.quantity = PlayerPrefs.GetInt("endurances");

      

        ///LEVEL 
        int getID = PlayerPrefs.GetInt("id0");
        // The energy maximum grows 25 per 'id0' level and 10 per friend: id0 at 2 with 3 friends
        // gives 100 + 50 + 30 = 180.
        Nombre_endurances.quantity_max = 100 + (getID * 25)+(ID_USER_PARTENAIRE*10);
        int getID1 = PlayerPrefs.GetInt("id1");
        // Bag size gains 5 per 'id1' level and speed gains 0.2 per 'id2' level; for example id2 at
        // 3 gives a speed of 1.6.
        Nombre_Habitants.SacMax = 10 + (getID1 * 5);
        int getID2 = PlayerPrefs.GetInt("id2");
        Nombre_Habitants.Vitesse = 1f + (getID2 * 0.2f);
        int getIDQUEST = PlayerPrefs.GetInt("QuestID");
        // Past quest 30 the force spell costs 40; otherwise it costs 20 plus whatever
        // BonusSpellForce already holds.
        if (getIDQUEST > 30) Nombre_Habitants.BonusSpellForce = 20;
        Nombre_Habitants.PrixSpellForce = 20 + Nombre_Habitants.BonusSpellForce;
		GameObject.Find("forceprix1").GetComponent<TextMesh> ().text = "-" + Nombre_Habitants.PrixSpellForce;
		GameObject.Find("forceprix0").GetComponent<TextMesh>().text = "-" + Nombre_Habitants.PrixSpellForce;

         // Must run before the restamp below, which would otherwise erase the time spent away; the
         // maximum set above caps the payout.
         Check_gain_endurance();
        PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
        extimer = System.Convert.ToInt64(PlayerPrefs.GetString("sysString"));

}

    /// <summary>
    /// Pays one energy point per full 5 minutes since the 'sysString' stamp, capped by the energy
    /// maximum. Start calls it for offline time, and FixedUpdate calls it when the countdown passes
    /// zero.
    /// </summary>
    public void Check_gain_endurance(){
        currentDate = System.DateTime.Now;
        long temp = System.Convert.ToInt64(PlayerPrefs.GetString("sysString"));

        DateTime oldDate = System.DateTime.FromBinary(temp);
        print(PlayerPrefs.GetString("sysString") + "Difference minutes: " + currentDate.Subtract(oldDate).Minutes + "SEC :" +currentDate.Subtract(oldDate).Seconds);//Difference
        TimeSpan difference = currentDate.Subtract(oldDate);
        // Counts whole minutes elapsed and drops the leftover seconds; for example 7 h 30 min 40 s
        // gives 450.
        int minutesonline = difference.Days * 24 * 60 + difference.Hours * 60 + difference.Minutes; //450 minutes from last game

        print("MINUTES DEPUIS LAST GAME : " + minutesonline);

        int bonus10 = 0; //////GAIN D'ENDURANCE DE BASE
        // 450 minutes gives 90 points; Abs turns a stamp that lies in the future into a positive
        // count.
        bonus10 = Mathf.Abs((int)(minutesonline / intervalbonus));

        // A gap whose seconds part is 59 counts one point more; for example 4 min 59 s gives 1
        // instead of 0.
        if (difference.Seconds == 59) bonus10++;

        if (bonus10 >0)
        {
            int bonus2 = bonus10;
            Debug.Log("GAIN ENDURANCE" + bonus2);
            // Clamps the gain so energy never passes its maximum; if already at or over the
            // maximum, bonus2 becomes zero.
            if ((bonus2 + Nombre_endurances.quantity) > Nombre_endurances.quantity_max)
            {
                bonus2 = Math.Max(0, Nombre_endurances.quantity_max - Nombre_endurances.quantity);
            }
            // Gains of 0 or 1 add energy without a message.
            if (bonus2 >1)
            {
                WarningBulle.actualisation_info("Gain energie : " + bonus2, Color.green);
                if (Langue != "French") WarningBulle.actualisation_info("energy gain : " + bonus2, Color.white);
            }
            Nombre_endurances.AddPoint(bonus2);

           // Restamping only after a payout lets shorter gaps add up. Leftover minutes are not
           // carried over, so 7 minutes pays 1 and the next point needs 5 more. A full bar still
           // restamps, since bonus10 is counted before the cap.
           PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
           extimer = System.Convert.ToInt64(PlayerPrefs.GetString("sysString"));
        }
    }
    /// <summary>
    /// Stores an array as a length key plus one key per element, named by keyid followed by the
    /// index; from index 10 on a ':' parts them, so slot 1's index 10 is not slot 11's index 0.
    /// Indexes 0 to 9 keep their keys, which earlier saves load with.
    /// </summary>
    public static void SaveStringArray(string keyid, string[] value)
    {
        // The length key marks the slot as used; CreateKeyId_sav and chargement_des_villageois
        // test only this key.
        PlayerPrefs.SetInt("VillageoisArray:String:L:" + keyid, value.Length);
        for (int i = 0; i < value.Length; i++)
        {
            PlayerPrefs.SetString("VillageoisArray:String:" + keyid + (i < 10 ? "" : ":") + i.ToString(), value[i]);
        }
    }

    /// <summary>
    /// Frees a slot by deleting only its length key; the element keys remain and are overwritten
    /// when CreateKeyId_sav hands the slot out again.
    /// </summary>
    public static void supprimerSave(int keyid){
        PlayerPrefs.DeleteKey("VillageoisArray:String:L:" + keyid);
    }
    /// <summary>
    /// Writes one villager into the slot named by its id_save, overwriting that slot's earlier
    /// save.
    /// </summary>
    public static void SaveGameObject_Hab(GameObject hab)
    {

        ScriptVillageois script = hab.GetComponent<ScriptVillageois>();

        string[] stringArray = new string[11] {
            script.nom,                             //1 
            script.GetComponentInChildren<perso3>().persoRessourcesName,               //2
            "" + script.SacMax,                     //3
            "" + script.speed,                      //4   
            "" + script.age,                        //5
            "" + script.vie,                        //6
            "" + script.transform.position.x,       //7
            "" + script.transform.position.y,       //8
            "" + script.lieu_direction,             //9
            "" + script.moveactif,                  //10
            "" + script.id_save                     //11
        };

        SaveStringArray("" + script.id_save, stringArray);
    }
    /// <summary>
    /// Returns the lowest slot from 1 to 99 without a length key, or 0 when all are taken, so slot
    /// 0 is never handed out. Setting i to 100 ends the loop at the first free slot.
    /// </summary>
    public static int CreateKeyId_sav()
    {
        int keyCreateSave = 0;
            for (int i = 1; i < 100; i++)
            {
                if (!PlayerPrefs.HasKey("VillageoisArray:String:L:" + i))
                {
                    keyCreateSave = i;
                    i = 100;
                }
            }
        return keyCreateSave;
        
    }

    /// <summary>
    /// Rebuilds a villager for every slot from 0 to 99 that has a length key, in slot order.
    /// </summary>
    public static void chargement_des_villageois()
    {
        for (int i = 0; i < 100; i++)
        {
            if (PlayerPrefs.HasKey("VillageoisArray:String:L:" + i))
            {
              GetStringArray("" + i);
            }
        }
    }

    /// <summary>
    /// Reads indexes 0 to 9 of a slot by appending the digit to the slot number, which matches the
    /// keys SaveStringArray writes below index 10, and parses the numeric fields back.
    /// </summary>
    public static void GetStringArray(string keyid)
    {

        string NOM = PlayerPrefs.GetString("VillageoisArray:String:" + keyid + "0");//1 
        string RES = PlayerPrefs.GetString("VillageoisArray:String:" + keyid + "1");//2
        string SACMAX = PlayerPrefs.GetString("VillageoisArray:String:" + keyid + "2");//3
        int SacM = System.Int32.Parse(SACMAX);
        float SPEED = float.Parse(PlayerPrefs.GetString("VillageoisArray:String:" + keyid + "3"));//4   
        int AGE = int.Parse(PlayerPrefs.GetString("VillageoisArray:String:" + keyid + "4"));//5
        int VIE = int.Parse(PlayerPrefs.GetString("VillageoisArray:String:" + keyid + "5"));//6
        float POSX = float.Parse(PlayerPrefs.GetString("VillageoisArray:String:" + keyid + "6"));//7
        float POSY = float.Parse(PlayerPrefs.GetString("VillageoisArray:String:" + keyid + "7"));//8
        string METIER = PlayerPrefs.GetString("VillageoisArray:String:" + keyid + "8");//9
        int MOVING = int.Parse(PlayerPrefs.GetString("VillageoisArray:String:" + keyid + "9"));//10

        // Index 10, written under ':10', is only logged; the villager's id comes from the slot
        // number instead.
        Debug.Log("C QUOI CE FORMAT" + NOM + " SacM" + SacM + " Savvie" + VIE + " SavMetier" + METIER + " SavMoving" + MOVING + PlayerPrefs.GetString("VillageoisArray:String:" + keyid + ":10"));
        int entryID = int.Parse(keyid);
        Debug.Log(keyid + "Chargenemt perso" + NOM + " >SavMetier : " + METIER);
        Nombre_Habitants.New_Villageois(NOM, RES, SacM, SPEED, AGE, VIE, POSX, POSY, METIER, MOVING, entryID);
        Debug.Log(NOM + " CHARGEMENT ID>>>> " + keyid);
    }

    /// <summary>
    /// Runs on every physics step but does its work only once per change of the clock's second.
    /// </summary>
    void FixedUpdate()
        {
        SecondNow = System.DateTime.Now.Second;
        if (SecondNow != lastsecond)
        {
            lastsecond = SecondNow;

            currentDate = System.DateTime.Now;
            long temp = System.Convert.ToInt64(PlayerPrefs.GetString("sysString"));
            DateTime oldDate = System.DateTime.FromBinary(temp);
            // The stamp minus now is negative. For 2 min 30 s elapsed, Seconds is -30 and gives
            // 30, TotalMinutes is -2.5 and truncates to -2, and minutes = -2 + 5 - 1 = 2, so the
            // text reads '2:30' until the next point.
            TimeSpan difference = oldDate.Subtract(currentDate);
            float secondes = difference.Seconds + 60;//INVERSE SECONDE
            secondsS = secondes.ToString("00");
            int minutes = ((int)difference.TotalMinutes + (int)intervalbonus) - 1;//INVERSE MINUTES
            TimerEndurance = "" + minutes + ":" + secondsS;
            // At 5 minutes elapsed, minutes reaches -1 and the payout runs; its restamp restarts
            // the countdown, which then reads '4:60'.
            if (minutes < 0 ) Check_gain_endurance();


            }
        }
	}
