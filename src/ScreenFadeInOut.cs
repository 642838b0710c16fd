/*
 * Fades a full-screen GUITexture to clear when the scene starts and then hides it; EndScene shows
 * it again, fades it toward black and loads MenuController.
 */
using UnityEngine;

public class ScreenFadeInOut : MonoBehaviour
{
	public float fadeSpeed = 1.5f;
	private bool sceneStarting = true;
	
	void Awake ()
	{
		guiTexture.pixelInset = new Rect (0f, 0f, Screen.width, Screen.height);
	}
    
	void Update ()
	{
		if (sceneStarting) {
			StartScene ();
		}
	}
    
	void FadeToClear ()
	{
		// Lerp by fadeSpeed times deltaTime covers a fraction of the remaining gap each frame, so
		// alpha only nears 0; StartScene snaps it to clear below 0.05.
		guiTexture.color = Color.Lerp (guiTexture.color, Color.clear, fadeSpeed * Time.deltaTime);
	}
	
	void FadeToBlack ()
	{
		guiTexture.color = Color.Lerp (guiTexture.color, Color.black, fadeSpeed * Time.deltaTime);
	}

	void StartScene ()
	{
		FadeToClear ();
		
		if (guiTexture.color.a <= 0.05f) {
			guiTexture.color = Color.clear;
			guiTexture.enabled = false;
			sceneStarting = false;
		}
	}
	
	/// <summary>
	/// Must be called every frame until the alpha reaches 0.95, after which the menu loads.
	/// </summary>
	public void EndScene ()
	{
		guiTexture.enabled = true;
		FadeToBlack ();
		
		if (guiTexture.color.a >= 0.95f) {
			Application.LoadLevel ("MenuController");
		}
	}

}
