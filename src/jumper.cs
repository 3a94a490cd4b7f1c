/*
 * When a body enters the trigger, kicks it straight up with an impulse of jumpPower.
 */
using UnityEngine;

[System.Serializable]
public class jumper : MonoBehaviour
{
	public float jumpPower;
	
	public virtual void OnTriggerEnter ( Collider col )
	{
		Vector3 direction = new Vector3(0,1,0);
		((col.GetComponent(typeof(Rigidbody))) as Rigidbody).AddForce(direction * jumpPower,ForceMode.Impulse);
	}
	
	public virtual void Main ()
	{
	}
}
