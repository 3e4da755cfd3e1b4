/*
 * Draws a back button in the lower right, with its left edge at 87.2% of the width and its top at
 * 75% of the height. A click plays a sound and switches the menu object from Poziommenu back to
 * Mainmenu.
 */
using System;
using UnityEngine;
[System.Serializable]


public class Esc : MonoBehaviour
{
	public GUIStyle esc;
	

	int przesuniecieX;
	int przesuniecieY;
	float szer;
	float wysokosc;
	float positionScreenW;

	
	Texture obraz;


	GameObject menu;

	AudioSource a;
	void  Start (){
		a = audio; //<-audio for buttons

		szer = (Screen.width)*0.105f;
		wysokosc = 0.1875f*Screen.height;
		positionScreenW = Screen.width;
		przesuniecieX = (int)(0.128f* Screen.width);
		przesuniecieY = (int)(Screen.height*0.750f);

		menu = GameObject.Find("menu");

	}
	void  OnGUI (){
		
		if (GUI.Button(new Rect(positionScreenW-przesuniecieX, przesuniecieY, szer, wysokosc), obraz,esc ))
		{
			a.Play();
			
			menu.GetComponent<Esc>().enabled = false;
			menu.GetComponent<Mainmenu>().enabled = true;
			menu.GetComponent<Poziommenu>().enabled = false;
		}
	}


}
