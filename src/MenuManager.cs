/*
 * Keeps the shot numbers and the menu state that other scripts set through its methods, and each
 * OnGUI draws the HUD for the current menu value. Its buttons act only by SendMessage to the
 * behaviours on its own game object, so whatever handles AddExtraShot, ContinueGame or ResetGame
 * has to sit on that object.
 */
using UnityEngine;

[System.Serializable]
public class MenuManager : MonoBehaviour
{
	public Material ballSkin;
	public int shotsLeft;
	public int maxShots;
	public int usedShots;
	// 0 none, 1 in-game, 2 cleared, 3 game over, 4 the editor's cleared menu.
	public int menu;
	
	public virtual void AddMenuIngame ()
	{
		menu = 1;
	}
	
	public virtual void RemoveMenuIngame ()
	{
		menu = 0;
	}
	
	public virtual void AddMenuCleared ()
	{
		menu = 2;
	}
	
	public virtual void AddMenuGameOver ()
	{
		menu = 3;
	}
	
	public virtual void SetShotsLeft ( int shots )
	{
		shotsLeft = shots;
	}
	
	public virtual void SetMaxShots ( int shots )
	{
		maxShots = shots;
	}
	
	public virtual void SetUsedShots ( int shots )
	{
		usedShots = shots;
	}
	
	public virtual void ClearedEditor ( int hits )
	{
		usedShots = hits;
		menu = 4;
	}
	
	/// <summary>
	/// Needs an active object tagged ball that has a Renderer; otherwise the lookup or the cast
	/// gives null and the assignment throws.
	/// </summary>
	public virtual void SetBallSkin ()
	{
		((Renderer) GameObject.FindWithTag("ball").GetComponent(typeof(Renderer))).material = ballSkin;
	}
	
	public virtual void OnGUI ()
	{
		if(menu == 1)
		{
			GUI.Label(new Rect(10,10,200,30),shotsLeft + " / " + maxShots,"shotsleft");
			if(GUI.Button(new Rect(10,50,200,35),"","extrashot"))
				gameObject.SendMessage("AddExtraShot");
		}
		if(menu == 2)
			GUI.Label(new Rect(412,300,200,30),string.Empty + usedShots,"usedshots");
		if(menu == 3 && GUI.Button(new Rect(412,370,200,35),"","continue"))
			gameObject.SendMessage("ContinueGame");
		if(menu == 4)
		{
			GUI.Label(new Rect(412,300,200,30),string.Empty + usedShots,"hits");
			if(GUI.Button(new Rect(412,370,200,35),"","retry"))
				gameObject.SendMessage("ResetGame");
		}
	}
}
