/*
 * Turns the ball camera's pivot each frame by the mouse's horizontal move times sensitivity; Setup
 * has to run first, since Update uses the pivot that it finds.
 */
using UnityEngine;

[System.Serializable]
public class cameracontrol : MonoBehaviour
{
	public float sensitivity;
	public camPivot pivot;
	
	public virtual void Setup ()
	{
		pivot = (camPivot) GameObject.FindWithTag("ballCam").GetComponent(typeof(camPivot));
	}
	
	public virtual void Update ()
	{
		pivot.SetDeltaMouseX(Input.GetAxis("Mouse X") * sensitivity);
	}
}
