/*
 * Draws three difficulty buttons side by side, sized from the screen. A click plays the attached
 * sound, stores a timeScale of 0.6, 1 or 1.3 in PlayerPrefs (left to right) and loads scene 5.
 */
using UnityEngine;

[System.Serializable]
public class difficultyMenu : MonoBehaviour {
	
	public GUIStyle adept, novice, master;
	
	private Texture obraz;
	private int przesuniecieX, przesuniecieY;
	private float szer,wysokosc;
	private float positionScreenW;
	private int roznica;
	private GameObject menu;
	private AudioSource audio;
	
	// Use this for initialization
	public void Start () 
	{
		audio = (AudioSource)GetComponent(typeof(AudioSource));
	// Each button is about 30% of the screen wide and 53.5% as tall, so a 1000×600 screen gives
	// 303×321 pixels.
	szer = Screen.width*0.303f;
	wysokosc = 0.535f * Screen.height;
	positionScreenW = Screen.width;
	przesuniecieX = (int) (Screen.width * 0.05f);
	przesuniecieY = (int) (Screen.height * 0.1f);
	// Buttons are spaced 30% of the screen width apart, so on a 1000-pixel screen they start at x
	// = 50, 350 and 650.
	roznica = (int) (Screen.width * 0.3f);
		
	}

	public void OnGUI()
	{

	if (GUI.Button(new Rect(przesuniecieX,przesuniecieY,szer,wysokosc), obraz, novice))
	{
	audio.Play();
	PlayerPrefs.SetFloat("timeScale",0.6f);
	Application.LoadLevel (5);
	}
	 if (GUI.Button(new Rect(przesuniecieX+roznica,przesuniecieY,szer,wysokosc), obraz, adept))
	{
	audio.Play();
	PlayerPrefs.SetFloat("timeScale",1);
	Application.LoadLevel (5);
	}
	 if (GUI.Button(new Rect(przesuniecieX+roznica*2,przesuniecieY,szer,wysokosc), obraz, master))
	{
	audio.Play();
	PlayerPrefs.SetFloat("timeScale",1.3f);
	Application.LoadLevel (5);
	}

		
		
	}

	
}
