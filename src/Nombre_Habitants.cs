/*
 * Tracks the village population and spawns villagers. New_Villageois picks a random gender, skin
 * and name, instantiates the "PersoGEN" resource under the "Personnages" object, fills in its
 * ScriptVillageois fields, and either lines it up at the "repos" spot or leaves it free to move.
 * AddPoint and SubPoint keep quantity in step with spawns and skip any villager named "Angel";
 * AddPoint also advances quest 38 once ten villagers exist. The public static fields serve as
 * shared global values read by New_Villageois and the resource scripts, and FixedUpdate shows
 * quantity/quantity_max on this object's TextMesh.
 */
using System;
using UnityEngine;

public class Nombre_Habitants : MonoBehaviour {

    /// <summary>
    /// Current villager count. Its parity, after AddPoint has run, decides the next villager's
    /// gender in New_Villageois.
    /// </summary>
    public static int quantity = 0;
    public static int quantity_max = 3;
    /// <summary>
    /// Hold the last rolled skin number for each gender. New_Villageois re-rolls them in the range
    /// 1 to MAX_SKIN_PERSO.
    /// </summary>
    public static int IDMALE = 1;
    public static int IDFEMME = 1;
    public static int MAX_SKIN_PERSO = 5;
    /// <summary>
    /// Scratch values written by the gender branch in New_Villageois and read later in the same
    /// call. Being static, they are shared by every call.
    /// </summary>
    private static string NewName;
    private static string IdNewName;
    public static string[] namesHomme = { "Matt", "John", "Robert", "Jake", "Zebulon", "Hibiscus", "Flamby", "Hercule", "Yoda", "Balvick" };
    private static int IDnamesHomme = 0;
    public static string[] namesFemme = { "Clara", "Joanne", "Blue", "Socket", "Fleur", "Crystal", "Sacha", "Sophie", "Vil", "Andreea" };
    private static int IDnamesFemme = 0;
    public static int RecolteVitesse = 50;
    public static float Vitesse = 1f;
    public static int SacMax = 10;
    public static int EsperanceVie = 60;
    public static int ConsommationNourriture = 4;
    public static int VieMax = 100;

    public static float timer_Spell = 80;
    public static float SpellBonus = 0;
    public static float BonusRessourcesRegen = 0f;
    public static int BonusSpellForce = 10;
    /// <summary>
    /// PierreScript and PoissonScript copy this into their place_dispo.
    /// </summary>
    public static int Place_dispo_ressources = 1;
    public static int Niveau_max_batiments = 7;
    /// <summary>
    /// Amount a stone or fish node is reset to when restored, and the denominator in their
    /// "count/total" display.
    /// </summary>
    public static int Nb_Ressources_defaut = 500;
    /// <summary>
    /// PierreScript enables its "P4" node only when this exceeds 1.
    /// </summary>
    public static int Nb_ressources_add_4 = 0;
    public static int PrixSpellForce = 30;
    public static int PrixNewVillageois;
    public GameObject PrefabGen_Villageois;
    private GameObject Spellanim;

    void Start()
    {
    }

    public void Sauve_hab_tab(int id, string tab)

    {

    }

    public void Charger_hab_tab()

    {
    }

    /// <summary>
    /// Creates one villager. Default-valued arguments (sacM 10, vitesse 1, vie 100) are swapped for
    /// the current global values, so an explicit 10, 1 or 100 is treated as "not given".
    /// </summary>
    public static void New_Villageois(string nom = null, string idperso = null, int sacM = 10, float vitesse = 1f, int age = 20, int vie = 100, float posX = 0, float posY = 0, string metier = "repos", int moving = 0, int IDGENERE = 0)
    {
        // A caller cannot explicitly ask for exactly 10, 1 or 100, because those values are always
        // replaced by the current globals.
        if (sacM == 10)
        {
            sacM = SacMax;
        }

        if (vitesse == 1f)
        {
            vitesse = Vitesse;
        }

        if (vie == 100)
        {
            vie = VieMax;
        }

        // The count is raised before the gender roll, so the parity check below sees the new
        // count: the second villager makes quantity 2 and comes out female.
        if (nom != "Angel") {
            Nombre_Habitants.AddPoint(1);
        }
        if (metier == "hoteldeville") {
            metier = "repos";
        }

        // An even count gives a female and an odd count a male. An "Angel" leaves quantity
        // unchanged, so it uses the parity of the current count.
        if (quantity % 2 == 0)
        {
            IDFEMME = IDFEMME + 1;
            IDnamesFemme = IDnamesFemme + 1;
            // Random.Range with int bounds excludes the upper bound, so the skin is 1 to
            // MAX_SKIN_PERSO (1 to 5 by default) and the name index is 0 to Length - 2.
            IDFEMME = UnityEngine.Random.Range(1, MAX_SKIN_PERSO + 1);
            IDnamesFemme = UnityEngine.Random.Range(0, namesFemme.Length - 1);
            Debug.Log("IDFEMME" + IDFEMME);
            if (IDFEMME > MAX_SKIN_PERSO)
            {
                IDFEMME = 1;
            }
            // Skin id such as "femme3", passed to perso3.change_apparence below.
            IdNewName = "femme" + IDFEMME;

            if (IDnamesFemme >= namesFemme.Length - 1)
            {
                IDnamesFemme = 0;
            }

            NewName = namesFemme[IDnamesFemme];
        }
        else
        {
            IDMALE = IDMALE + 1;
            IDnamesHomme = IDnamesHomme + 1;
            IDMALE = UnityEngine.Random.Range(1, MAX_SKIN_PERSO+1);
            IDnamesHomme = UnityEngine.Random.Range(0, namesHomme.Length - 1);
            if (IDMALE > MAX_SKIN_PERSO)
            {
                IDMALE = 1;
            }



            if (IDnamesHomme >= namesHomme.Length - 1)
            {
                IDnamesHomme = 0;
            }

            NewName = namesHomme[IDnamesHomme];
            IdNewName = "male" + IDMALE;
        }


        // Requires scene objects named "Personnages" and "repos"; if either is missing,
        // GameObject.Find returns null and the next lines throw.
        GameObject personnageGen = (GameObject)GameObject.Instantiate(Resources.Load("PersoGEN"));
        personnageGen.transform.parent = GameObject.Find("Personnages").transform;
        personnageGen.transform.position = GameObject.Find("repos").transform.position;
        // The villager spawns somewhere from 0.5 left to 4.5 right of the rest point. A non-zero
        // posX, for example from a save, replaces both x and y.
        float posX2 = personnageGen.transform.position.x + UnityEngine.Random.Range(-0.5f, 4.5f);
        personnageGen.transform.position = new Vector3(posX2, personnageGen.transform.position.y, personnageGen.transform.position.z);
        if (posX != 0)
        {
            personnageGen.transform.position = new Vector3(posX, posY, personnageGen.transform.position.z);
        }
        Debug.Log("POSITION REPOS ???" + posX);
        ScriptVillageois scriptperso = personnageGen.gameObject.GetComponent<ScriptVillageois>();
        // Applies the random skin first; a given idperso overrides it further down.
        scriptperso.GetComponentInChildren<perso3>().change_apparence(IdNewName);

        if (idperso != null) {
            // An idperso containing "Bankai" scales the villager to 1.1 in x and y while keeping
            // z.
            if (idperso.Contains("Bankai"))
            {
                personnageGen.transform.localScale = new Vector3(1.1f,1.1f, personnageGen.transform.localScale.z);
            }
        }

        // A null name marks a fresh villager rather than a reload: its bag size and speed are
        // randomized around the current values and it takes the rolled name.
        if (nom == null) {
            // With SacMax 10 this gives 7 to 14, since the int upper bound is exclusive.
            sacM = UnityEngine.Random.Range(SacMax - 3, SacMax + 5);
            // With speed 1 the float range is 0.7 to 1.3, then rounded to one decimal, so 0.87
            // becomes 0.9.
            vitesse = UnityEngine.Random.Range((vitesse - 0.3f), (vitesse + 0.3f));
            vitesse = Mathf.Round (vitesse*10)/10;
            scriptperso.nom = NewName;
        }

        else
        {
            scriptperso.nom = nom;
        }

       

        // Zero means there is no saved key, so a new one is taken from SauvegardeScript. The id is
        // stored as id_save and also picks the rest slot below.
        if (IDGENERE == 0)
        {
            IDGENERE = SauvegardeScript.CreateKeyId_sav();
        }  
        // The GameObject takes the villager's name, whether rolled or passed in.
        personnageGen.name = scriptperso.nom;

        if (idperso != null)
        {
            scriptperso.GetComponentInChildren<perso3>().change_apparence(idperso);
        }

        scriptperso.speed = vitesse;
        scriptperso.SacMax = sacM;
        scriptperso.age = age;
        scriptperso.vie = vie;
        scriptperso.metier = metier;
        scriptperso.lieu_direction = metier;
        scriptperso.id_save = IDGENERE;
        print("IDGENERE ID"+ IDGENERE);

        // Idle villagers are placed in rows by save id: ids up to 13 go on the first row, 14 to 25
        // on a second row raised 0.2 and one unit further in z, and ids above 25 on a third row
        // raised 0.4 and two units further in z.
        if (metier == "repos" && moving == 0 )
        {
            // Slots are half a unit apart: id 4 lands at repos.x + 1.6, and id 16 at repos.x + 1.4
            // on row two.
            float posrepos = GameObject.Find("repos").transform.position.x - 0.4f + (IDGENERE * 0.5f);
            float posreposY = personnageGen.transform.position.y;
            float posreposZ = personnageGen.transform.position.z;

            if (IDGENERE > 13)
            {
                posrepos = GameObject.Find("repos").transform.position.x + 0.4f + ((IDGENERE - 14)* 0.5f);
                posreposY = GameObject.Find("repos").transform.position.y + 0.2f;
                posreposZ = personnageGen.transform.position.z +1;
            }
            if (IDGENERE > 25)
            {
                posrepos = GameObject.Find("repos").transform.position.x + 1.1f + ((IDGENERE-26) * 0.5f);
                posreposY = GameObject.Find("repos").transform.position.y + 0.4f;
                posreposZ = personnageGen.transform.position.z +2;
            }

            personnageGen.transform.position = new Vector3(posrepos,posreposY, posreposZ);

            // moveactif 0 keeps an idle villager in its slot; any other job, or a non-zero moving
            // flag, sets it to 1.
            scriptperso.moveactif = 0;
        }else
        {
            scriptperso.moveactif = 1;
        }

        // Only fresh spawns get the spawn effect and welcome message. Outside French, the English
        // message is posted after the French one.
        if (nom == null)
        {

            Vector3 spawnspellinfo = new Vector3(personnageGen.transform.position.x, personnageGen.transform.position.y + 0.4f, 0.5f);
            SpecialEffectsHelper.Instance.Spawn_hab_Fon(spawnspellinfo);
            WarningBulle.actualisation_info("Bienvenue a " + scriptperso.nom, Color.blue);
            if (SauvegardeScript.Langue != "French") {
                WarningBulle.actualisation_info("Welcome to " + scriptperso.nom, Color.blue);

            }
        }
    }



    public void fonctionAnim(Vector3 pos)
    {
    }



    public static void AddPoint(int pts)
    {
        // Quest 38 advances when the count is at least 10 while that quest is current.
        quantity += pts;
        if (Quest_bt_script.Quest_current == 38 && quantity >= 10)
        {
            Quest_bt_script.NextQuest();
        }
    }

    public static void SubPoint(int pts ,String nom)
    {
        // Mirrors New_Villageois, which never counts an "Angel", so removing one leaves quantity
        // unchanged.
        if (nom != "Angel") {
            quantity -= pts;
        }
    }

    void FixedUpdate()
    {

        // Rewritten every fixed step, so other code never has to refresh the label.
        GetComponent<TextMesh>().text = string.Empty + quantity + "/" +quantity_max;
    }
}
