using System;
using UnityEngine;

/// <summary>
/// Serializable so the inspector can edit the score array and save it with the scene.
/// </summary>
[System.Serializable]
public class Highscore
{
	public string name;
	public float wynik;
	public String data;
}
