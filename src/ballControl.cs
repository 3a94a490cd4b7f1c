/*
 * Drives the golf ball. Each frame it copies the rigidbody velocity into static speeds that other
 * scripts read, fires a queued shot once the ball rests, and puts the ball back at its last hit
 * position after it touches terrain or drops below the fall limit. Clicks only set the clicked
 * flag, which Update consumes. Events go out to this object's components through SendMessage.
 */
using UnityEngine;

[System.Serializable]
public class ballControl : MonoBehaviour
{
	[System.NonSerialized]
	public static float hitPower;
	public Vector3 camDirection;
	public GameObject camObject;
	public int clicks;
	[System.NonSerialized]
	public static bool ballMove;
	public bool powerDown;
	public Vector3 hitPosition;
	public Texture2D[] pBar;
	public GUISkin gSkin;
	[System.NonSerialized]
	public static float speedX;
	[System.NonSerialized]
	public static float speedY;
	[System.NonSerialized]
	public static float speedZ;
	public AudioClip ahhhhSound;
	public AudioClip ballHitSound;
	bool outOfCourse = false;
	float counter = 0.0f;
	public bool useDelay = false;
	public float terrainDelay;
	public float time;
	public bool ballMoving;
	public bool stopped = false;
	AudioSource m_audio;
	Rigidbody m_rigidbody;
	int gameMode;
	
	public virtual void Start ()
	{
		hitPower = 1;
		m_audio = GetComponent(typeof(AudioSource)) as AudioSource;
		m_rigidbody = GetComponent(typeof(Rigidbody)) as Rigidbody;
		gameMode = PlayerPrefs.GetInt("GAME_MODE",0);
		hitPosition = transform.position;
		stopped = true;
		GameObject shotObject = GameObject.Find("Shoot");
		if(shotObject != null)
			shotObject.SendMessage("Setup");
		if(GolfGameManager.instance != null)
			GolfGameManager.instance.SetupBall();
	}
	
	public bool clicked = false;
	
	public virtual void Click ()
	{
		Debug.Log("I clicked but why?? " + ballMoving);
		if(!ballMoving)
			clicked = true;
	}
	
	public virtual void NewClick ()
	{
		if(!ballMoving)
			clicked = true;
	}
		
	public virtual void Update ()
	{
		CheckSpeed();
		// Assumed moving until the rest test proves otherwise, so clicks during a roll are
		// ignored.
		ballMoving = true;
		if(speedX == 0 && speedY == 0 && speedZ == 0 && !outOfCourse)
		{
			ballMoving = false;
			if(!GolfGameManager.isInHole && GolfGameManager.playing)
			{
				// Mode 0 with no shots left ends the game 5 real-time seconds after the last hit.
				if(gameMode == 0 && GolfGameManager.shotsLeft <= 0 && Time.realtimeSinceStartup - time > 5)
				{
					GolfGameManager.instance.GameOver();
				}
				else if(GolfGameManager.shotsLeft > 0 || gameMode == 1)
				{
					if(clicked)
					{
						clicks++;
						clicked = false;
						HitBall();
					}
					if(Input.GetMouseButtonUp(1))
					{
						clicks = 0;
						hitPower = 1;
					}
				}
			}
			// Second shot path, keyed on testhole's menu. If both paths apply, the first one
			// consumes clicked, so only one shot fires.
			if(!GolfGameManager.isInHole && testhole.menu == testhole.gameMenu)
			{
				if(clicked)
				{
					clicks++;
					clicked = false;
					HitBall();
				}
				if(Input.GetMouseButtonUp(1))
				{
					clicks = 0;
					hitPower = 0;
				}
			}
		}
		// With useDelay, a terrain hit just sets outOfCourse. The reset waits until counter,
		// advanced by deltaTime, reaches terrainDelay.
		if(useDelay == true)
		{
			if(outOfCourse == true)
			{
				if(counter >= terrainDelay)
				{
					outOfCourse = false;
					counter = 0;
					transform.position = hitPosition;
					m_audio.PlayOneShot(ahhhhSound);
					m_rigidbody.velocity = Vector3.zero;
				}
				else
				{
					counter += 1 * Time.deltaTime;
				}
				gameObject.SendMessage("BallHasFallen");
			}
		}
		// Below falllimit's height the ball resets at once, whatever useDelay says.
		if(transform.position.y < falllimit.fallLimit)
		{
			transform.position = hitPosition;
			m_audio.PlayOneShot(ahhhhSound);
			m_rigidbody.velocity = Vector3.zero;
			counter = 0;
			outOfCourse = false;
			gameObject.SendMessage("BallHasFallen");
		}
		gameObject.SendMessage("SetHitPower", hitPower);
	}
	
	public virtual void SetHitPower ( float power )
	{
		hitPower = power;
	}
	
	public virtual void CheckSpeed ()
	{
		// Speeds up to 0.07 snap to zero. OnBallStop goes out once per shot, since only HitBall
		// clears stopped.
		if(m_rigidbody.velocity.magnitude <= 0.07f)
		{
			m_rigidbody.velocity = Vector3.zero;
			if(stopped == false)
			{
				stopped = true;
				gameObject.SendMessage("OnBallStop");
			}
		}
		speedX = m_rigidbody.velocity.x;
		speedY = m_rigidbody.velocity.y;
		speedZ = m_rigidbody.velocity.z;
	}
	
	public virtual void HitBall ()
	{
		stopped = false;
		gameObject.SendMessage("OnBallHit");
		camObject = GameObject.FindWithTag("ballCam");
		camDirection = (camObject.transform.forward);
		// Zeroing y keeps the shot horizontal; the reset point sits 0.2 above where the shot was
		// taken.
		camDirection.y = 0;
		hitPosition = transform.position;
		hitPosition.y = hitPosition.y + 0.2f;
		GolfGameManager.instance.HitBall();
		time = Time.realtimeSinceStartup;
		m_audio.PlayOneShot(ballHitSound);
		m_rigidbody.AddForce(camDirection.normalized * hitPower,ForceMode.Impulse);
		clicks = 0;
	}
	
	public virtual void OnCollisionEnter ( Collision col )
	{
		if(((col.gameObject.name == "Terrain")) || ((col.gameObject.tag == "terrain")))
		{
			if(useDelay == false)
			{
				transform.position = hitPosition;
				m_audio.PlayOneShot(ahhhhSound);
				m_rigidbody.velocity = Vector3.zero;
			}
			else
			{
				outOfCourse = true;
			}
			gameObject.SendMessage("BallHasFallen");
		}
	}
	
	public virtual void Main ()
	{
	}
}
