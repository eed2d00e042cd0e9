/*
 * Town hall that serves villagers heading to it. While a Player-tagged collider overlaps, a
 * villager whose destination is "hoteldeville" is sent back to its job and pays food and energy.
 * It then drops its carried Sac into the stock matching its metier before being saved. The
 * animator stays frozen from Start until the first such visit, which plays "bigup".
 */
using UnityEngine;

public class HotelVilleScript : MonoBehaviour {

	private Animator animator;

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
		animator.speed = 0;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void animation_hotel()
	{
		animator.Play ("bigup", 0, 0.1f);
		
	}
	
	/// <summary>
	/// Runs every physics step while overlapping, but switching lieu_direction away from
	/// "hoteldeville" limits the work to once per visit.
	/// </summary>
	void OnTriggerStay2D(Collider2D coll) { 
		 
		if (coll.tag == "Player")
		{
			ScriptVillageois script = coll.gameObject.GetComponent<ScriptVillageois>();
			if (script !=  null && script.lieu_direction == "hoteldeville")
			{
				script.directionString = "droite";
				script.lieu_direction = script.metier;
				animator.speed = 1;
				animation_hotel();

				//Consommation ↓

				if (Nombre_nourritures.quantity < 0)
				{
					// When the food stock is already negative, the villager shows hunger and loses
					// 4 health instead of eating.
					Vector3 pos = new Vector3(script.transform.position.x,script.transform.position.y + 0.9f, 0.5f);
					SpecialEffectsHelper.Instance.Animation_faim(pos, script.transform);
					SpecialEffectsHelper.Instance.Animation_Enerv(pos, script.transform,"coeurdead",0);
					WarningBulle.actualisation_info(script.nom+" a faim !",Color.red);
                    if (SauvegardeScript.Langue != "French")
                    {
                        WarningBulle.actualisation_info(script.nom + " is hungry !", Color.red);
                    }
					script.vie -= 4;
					
				}
				else
				{
					// Eating deducts the shared consumption rate, which rain raises, and earns 1
					// XP; a stock under 30 afterwards triggers a need-food warning.
					Nombre_nourritures.SubPoint(Nombre_Habitants.ConsommationNourriture);
					Nombre_lvlxp.AddPoint(1);
					if (Nombre_nourritures.quantity < 30){
						WarningBulle.actualisation_info("! Besoin de nourriture !",Color.red);
						if (SauvegardeScript.Langue != "French")
						{
							WarningBulle.actualisation_info("Need more food !", Color.red);
						}
						Vector3 pos = new Vector3(script.transform.position.x,script.transform.position.y + 0.9f, 0.5f);
						SpecialEffectsHelper.Instance.Animation_faim(pos, script.transform);
					}
						
				}
				// With no energy left, the villager is sent to rest instead of its job, overriding
				// the direction set above.
				if (Nombre_endurances.quantity < 1)
				{
					Vector3 pos = new Vector3(script.transform.position.x,script.transform.position.y + 0.9f, 0.5f);
					SpecialEffectsHelper.Instance.Animation_Enerv(pos, script.transform,"ZZZ",0);
					script.lieu_direction = "repos";
				}
				else
				{
					Nombre_endurances.SubPoint( 1);
					Vector3 pos = new Vector3(script.transform.position.x,script.transform.position.y + 0.9f, 0.5f);
					SpecialEffectsHelper.Instance.Animation_Enerv(pos, script.transform,"CoutEnd",0);
				}
					
					
				
				//RECOLTE ↓	
				if (script.metier == "bois")
				{
					Nombre_bois.AddPoint(script.Sac);
					SpecialEffectsHelper.Instance.Animation_Enerv(transform.position, transform,"PlusBois",script.Sac);
				}
				if (script.metier == "prier")
				{
					Nombre_divins.AddPoint(script.Sac);
					SpecialEffectsHelper.Instance.Animation_Enerv(transform.position, transform,"PlusDivin",script.Sac);
				}
				if (script.metier == "pierres")
				{
					Nombre_pierres.AddPoint(script.Sac);
					SpecialEffectsHelper.Instance.Animation_Enerv(transform.position, transform,"PlusPierre",script.Sac);
				}
				if (script.metier == "poissons")
				{
					Nombre_nourritures.AddPoint(script.Sac);
					SpecialEffectsHelper.Instance.Animation_Enerv(transform.position, transform,"PlusNourriture",script.Sac);
					// Fishers are turned left after delivery; other jobs keep "droite".
					script.directionString = "gauche";
				}
				// The load is cleared whatever the job, so a metier not listed above loses it.
				script.Sac = 0;
				SauvegardeScript.SaveGameObject_Hab(coll.gameObject);
			}
			
	    }
	}

}
