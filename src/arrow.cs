/*
 * Shows the aim arrow while play is on, the ball rests outside the hole, and a shot remains or
 * mode is 1. Play stopping, the ball moving or the ball being in the hole hides it.
 */
using UnityEngine;

[System.Serializable]
public class arrow : MonoBehaviour
{
	public Material matArrow;
	public Material matInvisible;
	public Renderer m_renderer;
	int gameMode;
	
	public virtual void Start ()
	{
		gameMode = PlayerPrefs.GetInt("GAME_MODE",0);
		m_renderer = GetComponent(typeof(Renderer)) as Renderer;
	}
	
	public virtual void Update ()
	{
		if(GolfGameManager.playing && ballControl.speedX == 0 && ballControl.speedY == 0 && ballControl.speedZ == 0 && !GolfGameManager.isInHole)
		{
			if(GolfGameManager.shotsLeft > 0 || gameMode == 1)
				m_renderer.material = matArrow;
		}
		else
		{
			m_renderer.material = matInvisible;
		}
	}
	
	public virtual void Main ()
	{
	}
}
