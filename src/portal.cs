/*
 * Moves a body entering the trigger to 0.2 above a random portalexit-tagged object, clears its
 * velocity, and launches it along that exit's forward axis with impulse portalSpeed.
 */
using System;
using UnityEngine;

[Serializable]
public class portal : MonoBehaviour
{
	public float portalSpeed;

	public virtual void OnTriggerEnter(Collider col)
	{
		Rigidbody rb = (Rigidbody) col.GetComponent(typeof(Rigidbody));
		GameObject[] exits = GameObject.FindGameObjectsWithTag("portalexit");
		if ((exits.Length > 0))
		{
			// The integer Range excludes its upper bound, so every index is valid.
			int exitIndex = UnityEngine.Random.Range(0, exits.Length);
			Vector3 position = exits[exitIndex].transform.position;
			Vector3 forward = exits[exitIndex].transform.forward;
			rb.velocity = Vector3.zero;
			col.transform.position = (position + new Vector3(0, 0.2f, 0));
			rb.AddForce(((forward * this.portalSpeed)), ForceMode.Impulse);
		}
	}

	public virtual void Main()
	{
	}
}
