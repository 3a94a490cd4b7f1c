using UnityEngine;

[System.Serializable]
public class shootcontrol : MonoBehaviour
{
	public float powerRate;
	public float maxPower;
	public ballControl ball;
	
	public virtual void Setup ()
	{
		ball = (ballControl) GameObject.FindWithTag("ball").GetComponent(typeof(ballControl));
	}
	
	/// <summary>
	/// Holding the left button charges the ball's power from 1, powerRate a second up to maxPower;
	/// releasing it clicks the ball.
	/// </summary>
	public virtual void Update ()
	{
		if(Input.GetMouseButtonDown(0))
			ballControl.hitPower = 1;
		if(Input.GetMouseButton(0))
			ballControl.hitPower = Mathf.Min(ballControl.hitPower + powerRate * Time.deltaTime,maxPower);
		if(Input.GetMouseButtonUp(0))
			ball.NewClick();
	}
}
