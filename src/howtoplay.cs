/// <summary>
/// Each frame, any touch on the screen loads the scene at build index 0.
/// </summary>
[System.Serializable]
public class howtoplay : UnityEngine.MonoBehaviour
{
	public virtual void Start() {}
	public virtual void Update()
	{
		if (UnityEngine.Input.touchCount > 0) UnityEngine.Application.LoadLevel(0);
	}
}
