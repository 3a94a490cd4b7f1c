/*
 * Counts shots for one golf hole and moves between playing, cleared and game-over states, driving
 * menus and the shot display through SendMessage to other components on the same object. Its
 * static fields are shared with other scripts: triggercontrol sets isInHole, and Update polls it
 * while playing to run Cleared. HitBall adds a shot and recomputes shotsLeft, and ContinueGame
 * resumes play with four more allowed shots.
 */
using UnityEngine;

[System.Serializable]
public class GolfGameManager : MonoBehaviour
{
    public int maxHits;
    [System.NonSerialized]
    public static int noOfHits;
    [System.NonSerialized]
    public static int shotsLeft;
    [System.NonSerialized]
    public static bool isInHole;
    [System.NonSerialized]
    public static bool playing;
    [System.NonSerialized]
    public static GolfGameManager instance;
    public GameObject cameraGO;
    public GameObject shootGO;
    private int gameMode;

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        playing = true;
        isInHole = false;
        noOfHits = 0;
        gameMode = PlayerPrefs.GetInt("GAME_MODE", 0);
        gameObject.SendMessage("AddMenuIngame");
        gameObject.SendMessage("SetShotsLeft", maxHits);
        // noOfHits was just zeroed, so this equals maxHits, matching the value already sent above.
        shotsLeft = maxHits - noOfHits;
        // DontRequireReceiver avoids an error when nothing handles SetMaxShots at startup.
        gameObject.SendMessage("SetMaxShots", maxHits, SendMessageOptions.DontRequireReceiver);
    }
    void AddExtraShot()
    {
        shotsLeft++;
        maxHits++;
        gameObject.SendMessage("SetMaxShots", maxHits);
        gameObject.SendMessage("SetShotsLeft", shotsLeft);
    }
    void ContinueGame()
    {
        playing = true;
        cameraGO.SetActive(true);
        shootGO.SetActive(true);
        // Example: maxHits 5 with 5 hits gives maxHits 9 and shotsLeft 4.
        maxHits += 4;
        shotsLeft = maxHits - noOfHits;
        Time.timeScale = 1;
        gameObject.SendMessage("AddMenuIngame");
        gameObject.SendMessage("SetShotsLeft", shotsLeft);
    }
    void ResetGame()
    {
        // Rerunning Start also rereads the game mode and re-adds the in-game menu.
        Start();
    }
    public void SetupBall()
    {
        gameObject.SendMessage("SetBallSkin");
    }
    void Update()
    {
        // Outside the level editor, EndGame clears playing, so Cleared then runs only once.
        if (isInHole && playing)
        {
            Cleared();
        }
    }
    public void HitBall()
    {
        noOfHits++;
        shotsLeft = maxHits - noOfHits;
        gameObject.SendMessage("SetShotsLeft", shotsLeft);
    }
    void EndGame()
    {
        playing = false;
        // The inspector references are replaced by the objects found by name, and ContinueGame
        // reactivates them.
        cameraGO = GameObject.Find("Camera");
        if (cameraGO != null)
        {
            cameraGO.SetActive(false);
        }
        shootGO = GameObject.Find("Shoot");
        if (shootGO != null)
        {
            shootGO.SetActive(false);
        }
        gameObject.SendMessage("RemoveMenuIngame");
    }
    void Cleared()
    {
        if (Application.loadedLevelName == "LevelEditor")
        {
            gameObject.SendMessage("ClearedEditor", noOfHits);
        }
        else
        {
            EndGame();
            // Mode 0 stores progress under "level", and any other mode under "level2".
            string lvlKey = (gameMode == 0 ? "level" : "level2");
            // Keeps the highest build index cleared. An unset key reads as 0.
            if (PlayerPrefs.GetInt(lvlKey) < Application.loadedLevel)
            {
                PlayerPrefs.SetInt(lvlKey, Application.loadedLevel);
            }
            gameObject.SendMessage("SetUsedShots", noOfHits);
            gameObject.SendMessage("AddMenuCleared");
        }
    }
    public void GameOver()
    {
        EndGame();
        gameObject.SendMessage("AddMenuGameOver");
    }
}
