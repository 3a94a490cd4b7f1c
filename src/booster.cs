/*
 * Each physics step a body stays in the trigger, accelerates it along this object's forward axis
 * by boosterPower.
 */
using UnityEngine;

[System.Serializable]
public class booster : MonoBehaviour
{
	public float boosterPower;
	
	public virtual void OnTriggerStay ( Collider col )
	{
		Vector3 direction = transform.forward;
		((col.GetComponent(typeof(Rigidbody))) as Rigidbody).AddForce(direction.normalized * boosterPower,ForceMode.Acceleration);
	}
	
	public virtual void Main ()
	{
	}
}
