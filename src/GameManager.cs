using UnityEngine;

/// <summary>
/// Waits for a full tap to start a run, then records score, play count and unlocks when the player
/// dies.
/// </summary>
public class GameManager : MonoBehaviour {
	
	private static GameManager instance;

	public PlayerMovement playerMovement;
	public BackgroundScroller bgScroller;
	public ScoreDisplay scoreDisplay;

	public GameObject EndGameScreen;
	
	public GUIStyle style;
	
	public AudioSource bgMusic;

	public bool started;
	
	public GameObject tapToStart;
	
	private bool touchDown;
	
	public static GameManager Instance{ get{return instance;} }
	
	void Awake ()
	{
		// nothing here at the minute
	}

	// Use this for initialization
	void Start ()
	{
		EndGameScreen.SetActive(false);
		// The instance is set in Start rather than Awake, so other scripts' Awake methods see null
		// here.
		instance = this;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!started){
			if (!touchDown) touchDown = InputManager.CurrentlyTouched;
			
			//on touch up
			if (touchDown && !InputManager.CurrentlyTouched && GUI.enabled == true){
				started = true;
				tapToStart.SetActive(false);
				scoreDisplay.ResetScore();
				bgScroller.StartScrolling();
			}
		}
	}
	
	public void PlayerLoses(){
		bgScroller.StopScrolling();
		
		//get the best high score saved so far
		int highscore = PlayerPrefs.GetInt("highscore",0);
		//and compare it against this play-through
		int score = (int)scoreDisplay.curScore;
		// A tie leaves the stored high score untouched.
		if (score > highscore){
			//overrite the last high score with the new high score if necessary
			PlayerPrefs.SetInt("highscore", score);
		}
		
		//keep track of how many times they've played the game
		//get the number of games played so far
		int gamesPlayed = PlayerPrefs.GetInt("gamesPlayed",0);
		//add 1
		gamesPlayed ++;
		//save to file
		PlayerPrefs.SetInt("gamesPlayed", gamesPlayed);
		
		// A value of 0 for "dcLock" means unlocked; the section stays unlocked once reached.
		if (score >= GameSettings.ScoreToUnlockDamageControl){
			//save to disk as unlocked
			PlayerPrefs.SetInt("dcLock", 0);
		}
		
		bgMusic.Stop();
		EndGameScreen.SetActive(true);
	}
}
