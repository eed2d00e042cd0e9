/*
 * Slides one menu icon between fixed slots and tints it under the mouse. MenuScript calls
 * placement_icone to pick a slot, which sets target and moving; Update then eases localPosition
 * toward target with SmoothDamp each frame until the icon lands. Releasing a click on the icon
 * sends metier_bouton to the MenuScript found in its parents.
 */
using UnityEngine;

public class BoutonScriptMenu : MonoBehaviour {
	private Vector3 target;
	public int position_icone = 0;
	/// <summary>
	/// 0 means at rest, 1 heading for the target, and 2 sinking to the hidden row before rising
	/// again to position_futur.
	/// </summary>
	private int moving = 0;
	private int position_futur = 0;
	public string metier_bouton = "bois";
	public float smoothTime = 0.3F;
	public GameObject BoutonColor;
	private Vector3 velocity = Vector3.zero;
	private float position_topY = -2.5F;
	
	public void Start () {
		target=new Vector3(-1.4F,-4f,transform.position.z);
	}
	
	/// <summary>
	/// Slots 1 to 4 lie on y = -2.5 at x = -1.4, -0.4, 0.6 and 1.6; 0 sinks to y = -4 and -1 rises
	/// to y = -2.5, both keeping the current x. Asking again for the slot already held, say 2,
	/// first sinks the icon at smoothTime 0.1; on landing, Update calls this again with 2,
	/// position_icone is now 0, and the icon rises to x = -0.4. Any other value keeps the old
	/// target.
	/// </summary>
	public void placement_icone(int pos){
		if(position_icone==pos && pos!=0){
			moving=2;
			smoothTime=0.1F;
			position_futur=pos;
			pos=0;
		}else{
			moving=1;
		}
		if(pos==1){
			position_icone=1;
			target=new Vector3(-1.4F,position_topY,transform.localPosition.z);
		}else if(pos==2){
			position_icone=2;
			target=new Vector3(-0.4F,position_topY,transform.localPosition.z);
		}else if(pos==3){
			position_icone=3;
			target=new Vector3(0.6F,position_topY,transform.localPosition.z);
		}else if(pos==4){
			position_icone=4;
			target=new Vector3(1.6F,position_topY,transform.localPosition.z);
		}else if(pos==0){
			position_icone=0;
			target=new Vector3(transform.localPosition.x,-4F,transform.localPosition.z);
		}else if(pos==-1){
			position_icone=-1;
			target=new Vector3(transform.localPosition.x,position_topY,transform.localPosition.z);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(moving>0){
			transform.localPosition = Vector3.SmoothDamp(transform.localPosition,target, ref velocity , smoothTime);
			// Arrival is checked on x and y, to 0.01 units: a move between top-row slots changes
			// only x.
			if(Mathf.RoundToInt(transform.localPosition.y*100)==Mathf.RoundToInt(target.y*100) && Mathf.RoundToInt(transform.localPosition.x*100)==Mathf.RoundToInt(target.x*100)){
				if(moving==2){
					moving=1;
					placement_icone(position_futur);
				}else{
					// Restores the normal speed after the 0.1 used for both the sink and the rise.
					smoothTime=0.2F;
					moving=0;
				}
			}
		}
	}
	
	void OnMouseUp(){
		MenuScript scriptMenu = ((MenuScript)gameObject.GetComponentInParent(typeof(MenuScript)));
		scriptMenu.change_metier(metier_bouton);
	}
	
	//donne une couleur RGB a partir d'un niveau de R,G,B et Alpha (RVB et opacité)
	public static Vector4 hexColor(float r, float g, float b, float a)
	{
		Vector4 color = new Vector4(r/255f, g/255f, b/255f, a/255f);
		return color;
	}
	
	private void OnMouseDown(){
		// BoutonColor, when assigned, takes the same tint as the icon.
		this.renderer.material.color = hexColor(137,177,255,255);
		if(BoutonColor!=null){
			BoutonColor.renderer.material.color = hexColor(137,177,255,255);
		}
	}
	
	private void OnMouseEnter(){
		this.renderer.material.color = hexColor(255,169,169,255);
		if(BoutonColor!=null){
			BoutonColor.renderer.material.color = hexColor(255,169,169,255);
		}
	}
	private void OnMouseExit(){
		this.renderer.material.color = hexColor(255,255,255,255);
		if(BoutonColor!=null){
			BoutonColor.renderer.material.color = hexColor(255,255,255,255);
		}
	}
	
}
