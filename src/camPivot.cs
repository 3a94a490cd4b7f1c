/*
 * Keeps the camera pivot on the ball. Before play it eases behind the ball and looks at a smoothed
 * target; during play it sits on the ball and yaws by the value from SetDeltaMouseX. A downward
 * ray then picks which layers the shadow projector ignores.
 */
using UnityEngine;

[System.Serializable]
public class camPivot : MonoBehaviour
{
	public float sensitivity;
	public float deltaMouseX;
	public GameObject ballObject;
	public GameObject bShadow;
	public float deltaMouseX2;
	public Vector3 targetPos;
	
	public virtual void Start ()
	{
		ballObject = GameObject.FindWithTag("ball");
		transform.rotation = ballObject.transform.rotation;
		// Bits 8 and 10 are ignored by default; over terrain only bit 8 is.
		bShadow.GetComponent<Projector>().ignoreLayers = 1 << 8 | 1 << 10;
		GameObject camObject = GameObject.Find("Camera");
		if(camObject != null)
			camObject.SendMessage("Setup",SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void SetDeltaMouseX ( float dmx )
	{
		deltaMouseX2 = dmx;
	}
	
	public virtual void OnDrawGizmos ()
	{
		Gizmos.DrawIcon(transform.position,"camcontrol.png");
	}
	
	public virtual void LateUpdate ()
	{
		deltaMouseX = 0;
		deltaMouseX = Input.GetAxis("Mouse X") * sensitivity;
		// Yaw per frame is 1.5 times the last SetDeltaMouseX value, so 2 gives 3 degrees.
		deltaMouseX = deltaMouseX2 * 1.5f;
		float ballIdealAngleY;
		float ballIdealY;
		float currentCameraAngleY;
		float currentCameraY;
		Quaternion rotation;
		if(!GolfGameManager.playing)
		{
			ballIdealAngleY = ballObject.transform.eulerAngles.y;
			ballIdealY = ballObject.transform.position.y;
			currentCameraAngleY = transform.eulerAngles.y;
			currentCameraY = transform.position.y;
			currentCameraAngleY = Mathf.LerpAngle(currentCameraAngleY,ballIdealAngleY,1f * Time.deltaTime);
			currentCameraY = Mathf.Lerp(currentCameraY,ballIdealY,3 * Time.deltaTime);
			rotation = Quaternion.Euler(0,currentCameraAngleY,0);
			transform.position = ballObject.transform.position;
			// Places the pivot 2.5 units behind the ball along the eased yaw, then replaces its
			// height with the eased y.
			transform.position = transform.position - rotation * Vector3.forward * 2.5f;
			transform.position = new Vector3(transform.position.x,currentCameraY,transform.position.z);
			// A zero targetPos counts as unset and snaps to the ball; afterwards it chases the
			// ball at 15 units per second.
			if(targetPos == Vector3.zero)
				targetPos = ballObject.transform.position;
			targetPos = Vector3.MoveTowards(targetPos,ballObject.transform.position,Time.deltaTime * 15);
			transform.LookAt(targetPos);
		}
		else
		{
			transform.position = new Vector3(ballObject.transform.position.x,ballObject.transform.position.y,ballObject.transform.position.z);
			transform.Rotate(0,deltaMouseX,0);	
		}
		RaycastHit hit;
		if(Physics.Raycast(transform.position,new Vector3(0,-1,0),out hit))
		{
			if((((hit.collider.tag == "terrain")) || ((hit.collider.name == "Terrain"))))
			{
				bShadow.GetComponent<Projector>().ignoreLayers = 1 << 8;
			}
			else
			{
				bShadow.GetComponent<Projector>().ignoreLayers = 1 << 8 | 1 << 10;
			}
		}
	}
	
	public virtual void Main ()
	{
	}
}
