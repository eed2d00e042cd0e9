/*
 * Shows a sliding message banner whose text, color and deadline are static, so any script can post
 * a message with actualisation_info. After each post, the banner slides to x -5.8 and shows the
 * text for 10 seconds, slides back to x -10.4 over the next 10, and then stops moving.
 */
using UnityEngine;


public class WarningBulle : MonoBehaviour
{
    /// <summary>
    /// Start replaces this value with 20 seconds after startup, for the welcome text.
    /// </summary>
    public static float timer_mess = 30;
	public static string texto;
    public static Color couleur = Color.white;
    private Vector3 target_cache;
    private Vector3 target_visible;
    public float smoothTime = 0.8f;
    private Vector3 velocity= Vector3.zero;// velocity en fin d'init

	void Start () {
	  texto = "Bienvenue \n Maitre";
      if (Application.systemLanguage.ToString() != "French")
	    {
	        texto = "Welcome \n Master";
	    }
      timer_mess = Time.time + 20;

        target_cache = new Vector3(-10.4f, transform.localPosition.y, transform.localPosition.z);
        target_visible = new Vector3(-5.8f, transform.localPosition.y, transform.localPosition.z);

	}

	void Update () {

	    // Past the deadline the banner stays wherever the slide left it.
	    if (Time.time > timer_mess)
	    {
            return;
	    }


        if (Time.time > timer_mess - 10)
        {
          transform.localPosition = Vector3.SmoothDamp(transform.localPosition, target_cache, ref velocity, smoothTime);
        }
        else
        {

              // Text and color are applied to the child named WarningInfo on every frame of the
              // visible phase, so a new post shows on the next frame.
              foreach (Transform child in transform)
              {
                  if (child.name == "WarningInfo")
                  {
                      child.GetComponent<TextMesh>().color = couleur;
                      child.GetComponent<TextMesh>().text = texto;
                      
                  }

              }
          transform.localPosition = Vector3.SmoothDamp(transform.localPosition, target_visible, ref velocity, smoothTime);
        }
	}
     public static void actualisation_info(string newtext, Color newcouleur){
         texto = newtext;
         // A new post restarts the 20-second window, even in the middle of the slide-out.
         timer_mess = Time.time + 20;
         couleur = newcouleur;
         SoundEffectsHelper.Instance.MakeWarningInfo();
         
    }
    

}
