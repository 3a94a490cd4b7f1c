/*
 * Spawns the game and music prefabs at the origin, each only when no object tagged game or music
 * respectively is found.
 */
using UnityEngine;

[System.Serializable]
public class startgame : MonoBehaviour
{
	public GameObject game;
	public GameObject music;

	public virtual void Awake()
	{
		if ((GameObject.FindWithTag("game") == null))
		{
			Instantiate(game, Vector3.zero, Quaternion.identity);
		}
		if ((GameObject.FindWithTag("music") == null))
		{
			Instantiate(music, Vector3.zero, Quaternion.identity);
		}
	}

	public virtual void Main()
	{
	}
}
