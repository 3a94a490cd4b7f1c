/*
 * Publishes this object's height each frame as the static fallLimit, which ballControl compares
 * against to reset a fallen ball. In the editor it can draw red lines reaching 1000 units each way
 * at that height.
 */
using UnityEngine;

[System.Serializable]
public class falllimit : MonoBehaviour
{
	[System.NonSerialized]
	public static float fallLimit;
	public Vector3 xPlus;
	public Vector3 xMinus;
	public Vector3 zPlus;
	public Vector3 zMinus;
	public bool drawGizmos;
	
	public virtual void Update ()
	{
		fallLimit = transform.position.y;
	}
	
	public virtual void OnDrawGizmos ()
	{
		Gizmos.color = Color.red;
		xPlus = transform.position;
		xPlus.x = xPlus.x + 1000.0f;
		xMinus = transform.position;
		xMinus.x = xMinus.x - 1000.0f;
		zPlus = transform.position;
		zPlus.z = zPlus.z + 1000.0f;
		zMinus = transform.position;
		zMinus.z = zMinus.z - 1000.0f;
		if(drawGizmos)
		{
			Gizmos.DrawLine(xMinus,xPlus);
			Gizmos.DrawLine(zMinus,zPlus);
			Gizmos.DrawSphere(transform.position,0.5f);
		}
	}
	
	public virtual void Main ()
	{
	}
}
