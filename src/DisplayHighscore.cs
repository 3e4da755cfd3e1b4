/*
 * Shows a highscore table from PlayerPrefs with a back button to scene 0, and can insert a new
 * result into it. Sync runs at Start and again on every OnGUI pass, so the rows follow the stored
 * keys, and keys not yet stored are seeded from the score array. newHighscore reads currentName
 * and currentWynik, finds their rank and shifts the lower rows down, writing both the array and
 * PlayerPrefs.
 */
using System;
using UnityEngine;


[System.Serializable]
public class DisplayHighscore : MonoBehaviour
{
	/// <summary>
	/// Ten slots, one for each of the numberHighscore rows. Slot i is stored under the keys
	/// "highscore"+i+"name" and "highscore"+i+"wynik".
	/// </summary>
	public  Highscore[]  score= new Highscore[10]; //syncDataToPlayerPrefs
	//position
	int przesuniecieX;
	int przesuniecieY;
	float szer;
	float wysokosc;
	float positionScreenW;

	public GUIStyle textStyle;
	float roznica;


	public int numberHighscore=10;
	int newHighscorePosition;

	int highscorePosition;

	//buttton X
	Texture obraz;
	public GUIStyle esc;
	int przesuniecieX2;
	int przesuniecieY2;
	float szer2;
	float wysokosc2;
	float positionScreenW2;


	AudioSource a;
	public virtual void  Start (){
		a = audio;

		// Screen.width/3 is integer division done before the float conversion, so a width of 800
		// gives 266.
		szer = Screen.width/3;
		wysokosc = Screen.height/8;

		positionScreenW = Screen.width;
		przesuniecieX = (int)(positionScreenW  / 2);
		przesuniecieY = (int)(Screen.height / 2);


		// Row spacing: each row sits one tenth of the screen height below the previous one.
		roznica = (Screen.height) / 10;
		szer2 = (Screen.width)*0.105f;
		wysokosc2 = 0.1875f*Screen.height;
		positionScreenW2 = Screen.width;
		przesuniecieX2 = (int)(0.128f* Screen.width);
		przesuniecieY2 = (int)(Screen.height*0.750f);

		Sync();
		
	}
	public virtual void  Sync ()
	{
		for(int i=0;i<numberHighscore;i++){


			if (PlayerPrefs.HasKey("highscore"+i+"name"))
				score[i].name=PlayerPrefs.GetString("highscore"+i+"name");
			else
				PlayerPrefs.SetString("highscore"+i+"name",score[i].name); 

			if (PlayerPrefs.HasKey("highscore"+i+"wynik"))
				score[i].wynik=PlayerPrefs.GetFloat("highscore"+i+"wynik");
			else
				PlayerPrefs.SetFloat("highscore"+i+"wynik",score[i].wynik); 
		}
	}
	public virtual void  OnGUI (){

		Sync();
		for(int i=0;i<numberHighscore;i++){ 
			GUI.Box(new Rect(przesuniecieX-szer/2-przesuniecieX/4,przesuniecieY-wysokosc/2-(przesuniecieY/2)+(roznica*i),szer,wysokosc), score[i].name, textStyle);
			GUI.Box(new Rect(przesuniecieX-szer/2+przesuniecieX/2,przesuniecieY-wysokosc/2-(przesuniecieY/2)+(roznica*i),szer,wysokosc), score[i].wynik.ToString(), textStyle);

		}
		if (GUI.Button(new Rect(positionScreenW2-przesuniecieX2, przesuniecieY2, szer2, wysokosc2), obraz,esc))
		{
			a.Play();
			Application.LoadLevel(0);
		}



	}
	public virtual void  newHighscore (){
		newHighscorePosition = numberHighscore + 1;

		var currentName=PlayerPrefs.GetString("currentName");
		var currentWynik=PlayerPrefs.GetFloat("currentWynik");


		Debug.Log((currentName+" "+currentWynik));
		Debug.Log("position przed"+newHighscorePosition);
		// The new result takes the first slot whose score is not above it, so ties go above the
		// older entry. With 900, 500, 100 stored, a new 500 lands at slot 1.
		for(int i=0;i<numberHighscore;i++)
			if(currentWynik >= score[i].wynik)
		{
			newHighscorePosition = i;
			break;
		}
		Debug.Log("position "+newHighscorePosition);
		// If no slot qualifies, the position stays at numberHighscore + 1 and nothing is written.
		if(newHighscorePosition < numberHighscore)
		{
			// Walks from the last row upward, copying each row from the one above. This drops the
			// bottom entry and frees the target slot before it is overwritten.
			for(int i=numberHighscore-1; i>=newHighscorePosition;i--){
				if(i==newHighscorePosition)
				{
					PlayerPrefs.SetString("highscore"+i+"name",currentName);

					score[i].name=currentName;



					PlayerPrefs.SetFloat("highscore"+i+"wynik",currentWynik);

					score[i].wynik=currentWynik;
				}
				else
				{
					PlayerPrefs.SetString("highscore"+i+"name",score[i-1].name);
					score[i].name=score[i-1].name;



					PlayerPrefs.SetFloat("highscore"+i+"wynik",score[i-1].wynik);
					score[i].wynik=score[i-1].wynik;
				}
			}
		}
	}
}
