/*
 * Start makes physics ignore collisions between the ball's collider and this one.
 */
using UnityEngine;

[System.Serializable]
public class ignoreBall : MonoBehaviour {
	public Transform ball;
	
	public void Start () {
		Physics.IgnoreCollision(ball.collider,collider);
	}
	
}
