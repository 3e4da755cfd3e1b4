/*
 * Just before the camera culls, this rebuilds its projection so that the near clipping plane lies
 * on the plane transform's surface, using that plane's downward axis as the normal.
 */
using System;
using UnityEngine;
[Serializable]
public class Boundary
{
	
	public Vector2 min;
	
	public Vector2 max;
	
	public Boundary()
	{
		min = Vector2.zero;
		max = Vector2.zero;
	}
}
[Serializable]
public class ObliqueNear : MonoBehaviour
{
	
	public Transform plane;
	
	public virtual Matrix4x4 CalculateObliqueMatrix(Matrix4x4 projection, Vector4 clipPlane)
	{
		Vector4 q = projection.inverse * new Vector4(Mathf.Sign(clipPlane.x), Mathf.Sign(clipPlane.y), 1f, 1f);
		Vector4 c = clipPlane * (2f / Vector4.Dot(clipPlane, q));
		// Overwrites the third row (indices 2, 6, 10 and 14 in column-major order) with the scaled
		// clip plane minus the fourth row, which turns that row into the new near plane.
		projection[2] = c.x - projection[3];
		projection[6] = c.y - projection[7];
		projection[10] = c.z - projection[11];
		projection[14] = c.w - projection[15];
		return projection;
	}
	
	public virtual void OnPreCull()
	{
		Matrix4x4 projectionMatrix = camera.projectionMatrix;
		Matrix4x4 worldToCameraMatrix = camera.worldToCameraMatrix;
		Vector3 planePosition = worldToCameraMatrix.MultiplyPoint(this.plane.position);
		Vector3 normal = worldToCameraMatrix.MultiplyVector(this.plane.TransformDirection(-Vector3.up));
		normal.Normalize();
		Vector4 clipPlane = normal;
		// The w term is minus the normal's dot product with a point on the plane, which completes
		// the plane equation in camera space.
		clipPlane.w = -Vector3.Dot(normal, planePosition);
		camera.projectionMatrix = CalculateObliqueMatrix(projectionMatrix, clipPlane);
	}
}
