/*
 * Animates a character sprite sheet by moving the material's texture offset: columns are walking
 * frames and rows are facing directions. Every speed seconds it moves one column while moving is
 * true and picks the row from directionAnim, which ScriptVillageois sets.
 */
using UnityEngine;

public class perso3 : MonoBehaviour {
	
	public float tilingX = 0.143f;
	public float tilingY = 0.25f;
	public float speed = 0.25f;
	public float offsetX;
	public float offsetY;
	public int framesX = 3;
	public int framesY = 4;

	
	private float lastChange;
	private int currentFrame;
	private int currentFrameY;
	public string directionAnim;
	public bool moving;

	private Texture mat1;
	public string persoRessourcesName;
	public bool Smallperso = false;
	void Start () {
		
		
		renderer.material.shader = Shader.Find("Transparent/Cutout/Soft Edge Unlit");
		
		renderer.material.mainTextureScale = new Vector2 (tilingX,tilingY);
		renderer.material.mainTextureOffset = new Vector2 (offsetX,offsetY);
		lastChange = 0f;
		currentFrame = 0;
		
		if (Smallperso) {
			transform.localScale=new Vector3(0.037f, 0.2f, -0.045f);
		}
		
		mat1 = Resources.Load<Texture>(persoRessourcesName);
		renderer.material.mainTexture=mat1;

	}

	/// <summary>
	/// Swaps the sheet texture by Resources name; tiling and the current frame stay.
	/// </summary>
	public void change_apparence(string newSkin){
		persoRessourcesName =newSkin;
		mat1 = Resources.Load<Texture>(newSkin);
		renderer.material.mainTexture=mat1;
	}
	// Update is called once per frame
	void Update () {	
		
		// With speed 0.25 the frame changes four times a second, and three columns cycle 0, 1, 2,
		// 0.
		if(Time.time - lastChange > speed){
			lastChange = Time.time;
			
			
			if (moving){
				currentFrame++;
			}
			// Rows: haut 0, gauche 1, droite 2, bas 3; any other value keeps the last row.
			if (directionAnim =="gauche"){
				currentFrameY =1;
			} else if (directionAnim =="droite"){
				currentFrameY =2;
			}
			if (directionAnim =="haut"){
				currentFrameY =0;
			}
			if (directionAnim =="bas"){
				currentFrameY =3;
			}
			
			
			if(currentFrame >framesX-1){
				currentFrame=0;
			}
			
			
			// Offset is frame index times tile size: column 2, row 3 gives (0.286, 0.75).
			renderer.material.mainTextureOffset = new Vector2((currentFrame)*tilingX,(currentFrameY)*tilingY);
			
		}
		
	}
}
