/*
 * Draws a full-screen texture whose alpha moves by fadeSpeed per second in the direction set by
 * BeginFade. It is clamped to 0–1.
 */
using UnityEngine;

public class FadingScript : MonoBehaviour 
{
 	public Texture2D fadeOutTexture;
	public float fadeSpeed = 0.8f;

	private int drawDepth = -1000;
	private float alpha = 1.0f;
	/// <summary>
	/// Alpha starts at 1 and direction −1, so the screen fades in from the texture; at 0.8 per
	/// second this takes 1.25 s.
	/// </summary>
	private int fadeDir = -1; //-1 => FadeIn - 1 => FadeOut

  void OnGUI()
  {
    alpha += fadeDir * fadeSpeed * Time.deltaTime;	
    alpha = Mathf.Clamp01(alpha);	
 
    GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
    GUI.depth = drawDepth;
    GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture
         );
  }

	public float BeginFade (int direction)
	{
		fadeDir = direction;
		return fadeSpeed;
	}
}
