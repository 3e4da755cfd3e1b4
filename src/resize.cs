using UnityEngine;

[System.Serializable]
public class resize : MonoBehaviour {
	public GUITexture tex;
	
public void Start () {

// Rect is a struct, so each edit is written back. A 1920x1080 screen gives an inset from
// -960,-540, 1920 wide and 1080 tall.
int value = -(Screen.width / 2);
Rect temp =tex.pixelInset;
temp.x = value;
tex.pixelInset=temp;

int value2 = -(Screen.height / 2);
Rect temp2 =tex.pixelInset;
temp2.y = value2;
tex.pixelInset=temp2;



int value4 = Screen.width; 
Rect temp4 =tex.pixelInset;
temp4.width = value4;
tex.pixelInset=temp4;

int value5 = Screen.height;
Rect temp5 =tex.pixelInset;
temp5.height = value5;
tex.pixelInset=temp5;

		}
}
