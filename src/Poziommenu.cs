/*
 * Draws four centred buttons in the novice, adept, master and godlike styles; a click only plays
 * the sound.
 */
using UnityEngine;

public class Poziommenu : MonoBehaviour {


	public GUIStyle novice;
	public GUIStyle adept;
	public GUIStyle master;
	public GUIStyle godlike;

	
	private Texture obraz;
	private  int przesuniecieX;
	private int przesuniecieY;
	private  float szer;
	private  float wysokosc;
	private float positionScreenW;
	private int roznica;
	
	private AudioSource a;
	
	
	
	// Use this for initialization
	public virtual void Start () 
	{
		a = audio;
		szer = Screen.width * 0.509f;
		wysokosc = 0.2f* Screen.height;
		
		positionScreenW = Screen.width;
		
		// Same layout as the other menus: at 1280x720 the buttons are 651.52 by 144, with the left
		// edge at 315 and rows 164 apart starting at y 45.
		przesuniecieX = (int)(positionScreenW/2 * 0.509f);
		przesuniecieY = (int)(Screen.height*0.0625f);

		roznica = (int)(Screen.height*0.229f);

		
	}
	
	public virtual void OnGUI () 
	{

		
		// None of these ifs has braces, so only a.Play() depends on each button.
		if (GUI.Button (new Rect(positionScreenW/2-przesuniecieX, przesuniecieY, szer, wysokosc), obraz, novice))
			a.Play();
	

		if (GUI.Button (new Rect(positionScreenW/2-przesuniecieX, przesuniecieY + roznica, szer, wysokosc), obraz, adept))
			a.Play();
			

		if (GUI.Button (new Rect(positionScreenW/2-przesuniecieX, przesuniecieY + roznica*2, szer, wysokosc), obraz, master))
			a.Play();
			

		
		if (GUI.Button (new Rect(positionScreenW/2-przesuniecieX, przesuniecieY + roznica*3, szer, wysokosc), obraz, godlike))
			a.Play();

		
	}
}
