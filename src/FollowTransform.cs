/*
 * Each frame, copies the target's position onto this object, and also its forward direction when
 * faceForward is set; Start caches the transform.
 */
using System;
using UnityEngine;

[Serializable]
public class FollowTransform : MonoBehaviour
{
	
	public Transform targetTransform;
	
	public bool faceForward;
	
	private Transform thisTransform;
	
	public virtual void Start()
	{
		thisTransform = transform;
	}
	
	public virtual void Update()
	{
		thisTransform.position = targetTransform.position;
		if (faceForward)
		{
			thisTransform.forward = targetTransform.forward;
		}
	}
}
