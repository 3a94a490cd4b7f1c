/*
 * Pushes rigidbodies inside this trigger every physics step. The force follows the wind
 * indicator's forward direction, scaled by windPower.
 */
using UnityEngine;

[System.Serializable]
public class zone : MonoBehaviour
{
    public GameObject windIndicator;
    public float windPower;

    /// <summary>
    /// The indicator is hidden. Only its orientation is used.
    /// </summary>
    void Start()
    {
        ((Renderer) windIndicator.GetComponent(typeof(Renderer))).enabled = false;
    }
    void OnTriggerStay(Collider col)
    {
        Vector3 windDir = this.windIndicator.transform.forward;
        ((Rigidbody) col.GetComponent(typeof(Rigidbody))).AddForce((windDir * this.windPower), ForceMode.Force);
    }
}
