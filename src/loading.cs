using UnityEngine;

[System.Serializable]
public class loading : MonoBehaviour {

// Use this for initialization
public void Start () {
// The integer maximum is excluded, so this loads scene 1 or 2 only.
Application.LoadLevelAsync (Random.Range(1, 3));
}
	
	// Update is called once per frame
	public void Update () {
		}
}
