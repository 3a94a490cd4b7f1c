/*
 * Starts the idle clip on this object's Animation at scene start.
 */
using UnityEngine;

[System.Serializable]
public class selectanimation : MonoBehaviour
{
	
	public virtual void Start ()
	{
		((GetComponent(typeof(Animation))) as Animation).Play("idle");
	}
	
	public virtual void Main ()
	{
	}
}
