/*
 * Shows the final score and a name field. On Continue, it copies the name and score into
 * PlayerPrefs and hands over to DisplayHighscore. DisplayHighscore on "rezultat" is disabled in
 * Start and only enabled, synced and asked for newHighscore after the click, in that order.
 */
using System;
using UnityEngine;

/// <summary>
/// Serializable record holding a name, a float wynik and a string data.
/// </summary>
[System.Serializable]
public class Highscore
{
	public string name;
	public float wynik;
	public String data;
}

public class HighScore : MonoBehaviour {
	
	private string stringToEdit = "Enter your name...";
	
	private int przesuniecieX;
	private int przesuniecieY;
	private float szer;
	private float wysokosc;
	private float positionScreenW;
	private int roznica;
	
	public GUIStyle nameStyle;
	public GUIStyle continueStyle;
	private Texture obraz;

	private  int przesuniecieX2;
	private int przesuniecieY2;
	private  float szer2;
	private  float wysokosc2;
	private float positionScreenW2;
	
	private GameObject rezultat;
	private GameObject highS;
	
	private AudioSource a;

	
	
	
	public virtual void Start () 
	{
		a = audio;
		
		rezultat = GameObject.Find ("rezultat");
		
		(  (DisplayHighscore) rezultat.GetComponent(typeof(DisplayHighscore) )  ).enabled =false ;
		
		highS = GameObject.Find ("highS");
		
		// This second set of values gives the same centred-button layout as the menus; the first
		// set centres the text field.
		szer2 = Screen.width * 0.509f;
		wysokosc2 = 0.2f* Screen.height;
		
		positionScreenW2 = Screen.width;
		
		przesuniecieX2 = (int)(positionScreenW2/2 * 0.509f);
		przesuniecieY2 = (int)(Screen.height*0.0625f);
		
		// szer and wysokosc use integer division before becoming floats. At 1280x720 they are 426
		// and 90, so the field spans x 427 to 853 and y 315 to 405.
		szer = Screen.width/3;
		wysokosc = Screen.height/8; 
		
		positionScreenW = Screen.width;
		
		przesuniecieX = (int)(positionScreenW/2);
		przesuniecieY = Screen.height/2;
				
		roznica = (int)(Screen.height*0.229f);
	}
	
	public virtual void Update () 
	{
	
	}
	
	public virtual void OnGUI () 
	{
		// At most 25 characters are kept. The initial prompt text stays in the field until edited,
		// so it is what gets saved if the player never types.
		stringToEdit = GUI.TextField (new Rect (przesuniecieX - szer/ 2, przesuniecieY - wysokosc/ 2, szer, wysokosc), stringToEdit, 25, nameStyle);

		
		// Rewritten on every GUI pass from the stored "wynikKoncowy" value.
		GetComponent<GUIText>().text = "Your score is " + PlayerPrefs.GetFloat("wynikKoncowy").ToString();
		


		// Row 2.5: at height 720 it starts at y 45 + 164*2.5 = 455, below the text field, which
		// ends at 405.
		if (GUI.Button (new Rect(positionScreenW2/2-przesuniecieX2, przesuniecieY2 + roznica*2.5f, szer2, wysokosc2), obraz, continueStyle))
		{
			a.Play();

			// currentName and currentWynik are written before DisplayHighscore is enabled, so they
			// are already stored when Sync and newHighscore run.
			PlayerPrefs.SetString("currentName", stringToEdit);
			PlayerPrefs.SetFloat("currentWynik", PlayerPrefs.GetFloat("wynikKoncowy"));
			
			print ("Send " + PlayerPrefs.GetString("currentName") + " " + PlayerPrefs.GetFloat("currentWynik"));
			
			(  (DisplayHighscore) rezultat.GetComponent(typeof(DisplayHighscore) )  ).enabled =true ;
			
			
			(  (DisplayHighscore) rezultat.GetComponent(typeof(DisplayHighscore) )  ).Sync();

			( (DisplayHighscore) rezultat.GetComponent(typeof(DisplayHighscore) )  ).newHighscore();

			
			(  (HighScore) rezultat.GetComponent(typeof(HighScore) )  ).enabled =false ;
			
			// Swaps which GUIText is visible: rezultat's is hidden and highS's is shown.
			rezultat.guiText.enabled= false;
			highS.guiText.enabled = true;
			
			
			
			

			
		}
	}
}
