/*
 * Keeps this object alive across scene loads via DontDestroyOnLoad.
 */
using UnityEngine;

[System.Serializable]
public class musicscript : MonoBehaviour
{
	public virtual void Awake ()
	{
		DontDestroyOnLoad(this);
	}
	
	public virtual void Main ()
	{
	}
}
