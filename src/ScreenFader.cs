/*
 * Fades the GUITexture toward clear every frame while the scene starts, and hides it once its alpha
 * reaches 0.05 or less.
 * FadeToClear and FadeToBlack each move its colour a fraction of fadeSpeed times deltaTime of the
 * remaining way, so they act only when called repeatedly.
 */
using UnityEngine;

public class ScreenFader : MonoBehaviour
{
	public float fadeSpeed = 1.5f;          // Speed that the screen fades to and from black.

	private bool sceneStarting = true;      // Whether or not the scene is still fading in.
	public bool StartFade=true;

	void Awake() {


		if(StartFade){

			Debug.LogWarning ("Screen.width: " + Screen.width + " - Screen.height:" + Screen.height);

		}
	}

	void Update ()
	{
		// If the scene is starting...
		if(sceneStarting)
			// ... call the StartScene function.
			StartScene();
	}
	
	
	/// <summary>
	/// With fadeSpeed 1.5 at 60 frames per second, each call covers 2.5% of the distance left.
	/// Alpha therefore nears 0 without reaching it exactly, and the 0.05 check in StartScene ends
	/// the fade.
	/// </summary>
	public void FadeToClear ()
	{
		// Lerp the colour of the texture between itself and transparent.
		guiTexture.color = Color.Lerp(guiTexture.color, Color.clear, fadeSpeed * Time.deltaTime);
	}
	
	
	public void FadeToBlack ()
	{
		// Lerp the colour of the texture between itself and black.
		guiTexture.color = Color.Lerp(guiTexture.color, Color.black, fadeSpeed * Time.deltaTime);
	}
	
	
	public void StartScene()
	{
		// Fade the texture to clear.
		FadeToClear();

		// If the texture is almost clear...
		if(guiTexture.color.a <= 0.05f)
		{
			// ... set the colour to clear and disable the GUITexture.
			guiTexture.color = Color.clear;
			guiTexture.enabled = false;
			
			// The scene is no longer starting.
			sceneStarting = false;
		}
	}
	
	
	public void EndScene()
	{
		// Make sure the texture is enabled.
		guiTexture.enabled = true;
	}

	public void MakeFade()
	{
		StartScene ();
	}
}
