/*
 * Spins the object about its local forward and left axes at speed degrees per second.
 */
using UnityEngine;

public class RotateBall : MonoBehaviour {
	
	public float speed;
	
	public RotateBall()
	{
		this.speed = 30.0f;
	}
	
	public virtual void Update () 
	{
		transform.Rotate(Vector3.forward * Time.deltaTime * this.speed);
		transform.Rotate(Vector3.left * Time.deltaTime * this.speed);
	}
}
