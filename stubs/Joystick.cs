// Stand-in for the touch joystick of Unity's mobile standard assets, written from NewMove's calls.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public Vector2 position;
	public int tapCount;

	// A touch inside the GUITexture gives its offset from the centre over half the size, clamped to
	// -1..1; no touch gives zero.
	void Update ()
	{
		position = Vector2.zero;
		tapCount = 0;
		Rect r = guiTexture.GetScreenRect();
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (r.Contains(touch.position))
			{
				position.x = Mathf.Clamp((touch.position.x - r.x - r.width / 2) / (r.width / 2), -1, 1);
				position.y = Mathf.Clamp((touch.position.y - r.y - r.height / 2) / (r.height / 2), -1, 1);
				tapCount = touch.tapCount;
			}
		}
	}

	public void Disable ()
	{
		position = Vector2.zero;
		tapCount = 0;
		enabled = false;
	}
}
