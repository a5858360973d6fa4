/*
 * Draws fadeTexture over the whole screen with an alpha that rises by fadeSpeed per second, since
 * fadeDir is -1, and clamps at 1.
 */
using UnityEngine;

public class fade : MonoBehaviour {

	public Texture2D fadeTexture;
	public float fadeSpeed = 0.2f;
	public int drawDepth = -1000;
	
	private float alpha;
	private int fadeDir=-1;
	
	public void OnGUI() {
		alpha -= fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01(alpha);
		
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		GUI.depth = drawDepth;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
	}
}
