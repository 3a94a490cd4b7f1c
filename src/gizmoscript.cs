/*
 * Draws the editor icon named by gizmoname at this object's position.
 */
using UnityEngine;

[System.Serializable]
public class gizmoscript : MonoBehaviour
{
	public string gizmoname;
	
	public virtual void OnDrawGizmos ()
	{
		Gizmos.DrawIcon(transform.position,gizmoname);
	}
	
	public virtual void Main ()
	{
	}
}
