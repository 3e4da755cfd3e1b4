/*
 * Works like Cien but with a larger base size. x and z approach the target through SmoothDamp,
 * with the z speed held in velocity.y.
 */
using System;
using UnityEngine;
[System.Serializable]

public class CienBulba : MonoBehaviour
{
	public Transform target;
	public float smoothTime;
	Transform thisTransform;
	Vector2 velocity;
	public float scaleFactor;
	public CienBulba (){
		smoothTime = 0.3f;
	}
	public virtual void  Start (){
		thisTransform = transform;
	}
	public virtual void  Update (){
		
		
		float newPosX = Mathf.SmoothDamp(thisTransform.position.x, target.position.x, ref velocity.x, smoothTime);
		
		Vector3 newPositionX = thisTransform.position;
		newPositionX.x = newPosX;
		thisTransform.position = newPositionX;
		
		float newPosZ = Mathf.SmoothDamp(thisTransform.position.z, target.position.z, ref velocity.y, smoothTime);
		Vector3 newPositionZ = thisTransform.position;
		newPositionZ.z = newPosZ;
		thisTransform.position = newPositionZ;
		
		// Base 0.4 plus height times scaleFactor, so a target at y 2 with scaleFactor 0.1 gives
		// 0.6. The y scale of 0 flattens it.
		thisTransform.localScale=new Vector3(0.4f+target.position.y*scaleFactor,0,0.4f+target.position.y*scaleFactor);
		}

}
