/*
 * Main menu with four centred buttons that load scenes by build index or quit the application.
 * Start disables Poziommenu on "menu", so that panel starts hidden.
 */
using UnityEngine;

public class Mainmenu : MonoBehaviour {

	public GUIStyle newGame;
	public GUIStyle howtoplay;
	public GUIStyle highscore;
	public GUIStyle exit;

	private Texture obraz;
	private  int przesuniecieX;
	private int przesuniecieY;
	private  float szer;
	private  float wysokosc;
	private float positionScreenW;
	private int roznica;
	
	private GameObject menu;
	
	private AudioSource a;
	
	// Use this for initialization
	public virtual void Start () 
	{
		a = audio;
		szer = Screen.width * 0.509f;
		wysokosc = 0.2f* Screen.height;
		
		positionScreenW = Screen.width;
		
		przesuniecieX = (int)(positionScreenW/2 * 0.509f);
		przesuniecieY = (int)(Screen.height*0.0625f);
		
		roznica = (int)(Screen.height*0.229f);
		menu = GameObject.Find ("menu");
		(  (Poziommenu) menu.GetComponent(typeof(Poziommenu) )  ).enabled =false ;
	}
	
	public virtual void OnGUI () 
	{
		
		// Build indices: new game loads 7, how to play loads 6 and high score loads 4; each button
		// plays the sound first.
		if (GUI.Button (new Rect(positionScreenW/2-przesuniecieX, przesuniecieY, szer, wysokosc), obraz, newGame))
			
		{
			a.Play();
			Application.LoadLevel(7);

				
		}

		
		if (GUI.Button (new Rect(positionScreenW/2-przesuniecieX, przesuniecieY + roznica, szer, wysokosc), obraz, howtoplay))
		{
			a.Play();
			Application.LoadLevel(6);


		}
		
		if (GUI.Button (new Rect(positionScreenW/2-przesuniecieX, przesuniecieY + roznica*2, szer, wysokosc), obraz, highscore))
		{
			a.Play();
			Application.LoadLevel(4);

				
		}
		
		// Application.Quit has no effect when running inside the editor.
		if (GUI.Button (new Rect(positionScreenW/2-przesuniecieX, przesuniecieY + roznica*3, szer, wysokosc), obraz, exit))
		{
			a.Play();
			Application.Quit();

		}
	}
}
