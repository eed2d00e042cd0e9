using UnityEngine;

/// <summary>
/// Hover, press and exit tints for plain buttons, using the same colours as BoutonScriptMenu.
/// </summary>
public class ColorBouton : MonoBehaviour {
	
	//donne une couleur RGB a partir d'un niveau de R,G,B et Alpha (RVB et opacité)
	public static Vector4 hexColor(float r, float g, float b, float a)
	{
		// For example 169/255 ≈ 0.663.
		Vector4 color = new Vector4(r/255f, g/255f, b/255f, a/255f);
		return color;
	}
	
	private void OnMouseDown(){
		this.renderer.material.color = hexColor(137,177,255,255);
	}
	private void OnMouseEnter(){
		this.renderer.material.color = hexColor(255,169,169,255);
	}
	private void OnMouseExit(){
		this.renderer.material.color = hexColor(255,255,255,255);
	}
}
