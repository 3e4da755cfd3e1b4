/*
 * Start sets the texture's pixel inset to a full-screen rectangle centred on its position, so an
 * 800×600 screen gives (-400, -300, 800, 600).
 */
using UnityEngine;

[System.Serializable]
public class resize : MonoBehaviour {
	public GUITexture tex;
	
public void Start () {

Rect temp =tex.pixelInset;
temp.x = -(Screen.width / 2);
tex.pixelInset=temp;

Rect temp2 =tex.pixelInset;
temp2.y = -(Screen.height / 2);
tex.pixelInset=temp2;



Rect temp4 =tex.pixelInset;
temp4.width = Screen.width;
tex.pixelInset=temp4;

Rect temp5 =tex.pixelInset;
temp5.height = Screen.height;
tex.pixelInset=temp5;

		}
}
