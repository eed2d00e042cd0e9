/*
 * Spawns visual effects at world positions through one shared instance set in Awake. The bubble,
 * lightning and hunger prefabs are instantiated as Transforms, and Animation_Enerv fills the
 * bubble's text and picks its animator state from a tag string. Particle effects go through the
 * private instantiate helper, which creates a copy of the prefab with no rotation. shotTransform
 * keeps only the last Transform from the prefab spawns and from F_LightEffect.
 */
using UnityEngine;

/// <summary>
/// This is a helper class for showing special effects
/// </summary>
public class SpecialEffectsHelper : MonoBehaviour
{
    /// <summary>
    /// Singleton
    /// </summary>
    public static SpecialEffectsHelper Instance;

    /// <summary>
    /// Prefabs for the lightning, for the speech bubble used by Animation_Enerv, and for the hunger
    /// marker.
    /// </summary>
    public Transform PrefabEclair;
    public Transform PrefabEnerv;
    public Transform PrefabFaim;

    /// <summary>
    /// JE DEFINISS MES PARTICULES 
    /// </summary>
    public ParticleSystem LightEffect;
    public ParticleSystem smokeEffect;
    public ParticleSystem fireEffect;
    public ParticleSystem Dead_ame;
    public ParticleSystem Sad_Object;
    public ParticleSystem Building_effect;
    public ParticleSystem Star_effect;
    public ParticleSystem Hit_Pierre;
    public ParticleSystem Spawn_hab;
    public ParticleSystem Firework;
    public ParticleSystem JobDivins;
    public ParticleSystem QUESTOK;
    public ParticleSystem MAGIC;

    private Transform shotTransform;

    void Awake()
    {
        // Register the singleton
        if (Instance != null)
        {
            // A second instance logs an error yet still replaces Instance.
            Debug.LogError("Multiple instances of SpecialEffectsHelper!");
        }
        Instance = this;
    }


    public void Animation_eclair(Vector3 position)
    {

        shotTransform = Instantiate(PrefabEclair, position, Quaternion.identity);
       
    }

     public void Animation_Enerv(Vector3 position, Transform objperso = null, string bulle = null,int quantity=0)
    {
     

        // The bubble is created at the world position and then parented, so a given character
        // carries it along; a null objperso leaves it at the scene root.
        shotTransform = Instantiate(PrefabEnerv, position, Quaternion.identity);
        shotTransform.parent = objperso;
        // Clearing the text first means a null or unknown tag shows an empty bubble in the
        // animator's default state.
        shotTransform.GetComponentInChildren<TextMesh>().text = string.Empty;

        if (bulle == "ZZZ") shotTransform.GetComponent<Animator>().Play("BulleZZZ");

        // Example: CoutEnd shows '-1' on one line and, below it, the food cost read from
        // Nombre_Habitants.
        if (bulle == "CoutEnd")
        {
            shotTransform.GetComponentInChildren<TextMesh>().text = "-1" + "\n-" + Nombre_Habitants.ConsommationNourriture;
             shotTransform.GetComponent<Animator>().Play("coutEndurance");
        }
        if (bulle == "PlusBois")
        {
            shotTransform.GetComponentInChildren<TextMesh>().text = "+" + (quantity);
            shotTransform.GetComponent<Animator>().Play("PlusBois");
        }
        // Losses reuse the gain animation with a minus sign; for example MoinsBois with quantity 5
        // shows '-5' in the PlusBois clip, and MoinsPierre does the same with PlusPierre.
        if (bulle == "MoinsBois")
        {
            shotTransform.GetComponentInChildren<TextMesh>().text = "-"+(quantity);
            shotTransform.GetComponent<Animator>().Play("PlusBois");
        }
        if (bulle == "PlusPierre")
        {
            shotTransform.GetComponentInChildren<TextMesh>().text = "+" + (quantity);
            shotTransform.GetComponent<Animator>().Play("PlusPierre");
        }
        if (bulle == "MoinsPierre")
        {
            shotTransform.GetComponentInChildren<TextMesh>().text = "-" + (quantity);
            shotTransform.GetComponent<Animator>().Play("PlusPierre");
        }
        if (bulle == "PlusNourriture")
        {
            shotTransform.GetComponentInChildren<TextMesh>().text = "+" + (quantity);
            shotTransform.GetComponent<Animator>().Play("PlusNourriture");
        }
        if (bulle == "PlusDivin")
        {
            shotTransform.GetComponentInChildren<TextMesh>().text = "+" + (quantity);
            shotTransform.GetComponent<Animator>().Play("PlusDivin");
        }

        if (bulle == "coeurdead")
        {
            shotTransform.GetComponentInChildren<TextMesh>().text = string.Empty;
            shotTransform.GetComponent<Animator>().Play("coeurdead");
        }

    }

    /// <summary>
    /// Uses the same parenting as Animation_Enerv: the hunger marker follows objperso when one is
    /// given.
    /// </summary>
    public void Animation_faim(Vector3 positionX, Transform objperso = null)
    {
        shotTransform = Instantiate(PrefabFaim, positionX, Quaternion.identity);
        shotTransform.parent = objperso;

    }

    public void Spawn_hab_Fon(Vector3 position)
    {
        instantiate(Spawn_hab, position);
    }

    public void FireworkF(Vector3 position)
    {
        instantiate(Firework, position);
    }

    public void MAGICF(Vector3 position)
    {
        instantiate(MAGIC, position);
    }
    public void HitStone(Vector3 position)
    {
        instantiate(Hit_Pierre, position);
    }

    public void JobDivinsF(Vector3 position)
    {
        instantiate(JobDivins, position);
    }

    public void Sad(Vector3 position)
    {
        instantiate(Sad_Object, position);
    }

    public void Star(Vector3 position)
    {
        instantiate(Star_effect, position);
    }

    public void Building(Vector3 position)
    {
        instantiate(Building_effect, position);
    }
    /// <summary>
    /// Starts two separate systems, smoke and fire, at the same point.
    /// </summary>
    public void Explosion(Vector3 position)
    {
        //one shot is enough, the particle system takes care of displaying itself
        instantiate(smokeEffect, position);
        instantiate(fireEffect, position);
    }
    public void F_Dead_ame(Vector3 position)
    {
        //one shot is enough, the particle system takes care of displaying itself
        instantiate(Dead_ame, position);
    }
    public void F_LightEffect(Vector3 position, Transform objperso = null)
    {
        // The light effect is not parented; only its Transform is kept in shotTransform.
        shotTransform = Instantiate(LightEffect, position, Quaternion.identity).transform;
    }

    public void F_QUESTOK(Vector3 position)
    {
        //one shot is enough, the particle system takes care of displaying itself
        instantiate(QUESTOK, position);
    }

    /// <summary>
    /// Shared by the particle methods: it creates one copy of the prefab with no rotation and
    /// returns it to the caller.
    /// </summary>
    private ParticleSystem instantiate(ParticleSystem prefab, Vector3 position)
    {
        return Instantiate(prefab, position, Quaternion.identity);
    }
}
