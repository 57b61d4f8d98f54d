/*
 * Runs the Tucunare fishing minigame's screen flow. Show starts the ambient sound and blinking and
 * loads saved state, then waits before opening the dialogue, or the tutorial if the goal was
 * already reached. DialogueEnd leads to the tutorial, and TutorialEnd starts the timer and the
 * spawning. DecrementTime runs once a second until TimeUp calls GameOver, which saves any new high
 * score and shows the mission complete or fail screen. Pausing stops time through Time.timeScale,
 * which also holds the Invoke timers.
 */
using DG.Tweening;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class MinigameTucunare : MonoBehaviour, IMinigame, IScreen {
	public int minigameId;
	public List<Dialogue.SpeechPerson> dialogue;
	public UILabel labelScore, labelGoal, labelTime;
	public Transform clock;
	public UISprite spriteClock;
	public UILabel labelPoints;
	public Color colorCorrect, colorWrong;
	public UISprite spriteEye;
	public Transform arm;
	public Vector3[] pathArmRotate;
	public AnimationCurve curveAnimationArm;
	public Transform hook;
	public GameObject spriteHookAnimate;
	public Transform fishPositionHook;
	public UISprite spriteRodLine;
	public Transform[] fishes;
	public Transform fishesParent;
	private Transform fishHooked;

	private int timeTotal = 45, timeRemaining;
	private float increaseLineBreak = 0.0075f, decreaseLineBreak = 0.006f;
	private float valueLineBreak;
	private int[] rangeSpawnY = { -230, 60 };
	private int score, highscore;
	private int probabilityFishEscape = 40, qtyPointsTucunare = 100, qtyPointsOther = -10;
	private float[] speedFish = { 0.6f, 1f };
	private float[] intervalFish = { 1.2f, 2.2f };
	private float[] intervalTucunare = { 0.8f, 2.8f };
	private float[] intervalEndEscape = { 0.5f, 1f };
	/// <summary>
	/// Score needed to complete the mission; AlreadyCompleted and GameOver both compare against it.
	/// </summary>
	private int goal = 600;
	private int speedHookUp = 6, speedHookDown = 3;
	private int speedHookUpSlow = 1, speedHookDownFast = 5;
	private bool gameOver, playing, initialized;
	private AudioSource audioTimer;
	private bool temPeixeFisgado;
	private int movePosition;
	private bool fishEscaping;
	private bool holding;
	private AudioSource audioFishingRod;
	/// <summary>
	/// Set true only in TutorialEnd and false in Hide; ButtonPause does nothing while it is false.
	/// </summary>
	private bool canPause;

	private void Start() {

	}
	
	public void Show() {
		SoundManager.CrossIn(1f, SoundManager.PlaySFX("amazon-ambient", true, 0, float.MaxValue, float.MaxValue));

		labelScore.text = "0";
		
		gameObject.SetActive(true);
		// playing stays false until TutorialEnd or Restart sets it.
		playing = false;

		Initialize();
		
		StartCoroutine(Blink());

		Load();
		
		// Show dialogue if not completed yet
		if(AlreadyCompleted()) {
		    // A player who has reached the goal before skips the dialogue; the tutorial opens
		    // after 0.8 seconds, the dialogue after 2.5.
		    Invoke("ShowTutorial", 0.8f);
		} else {
		    Invoke("ShowDialogue", 2.5f);
		}

        ScreenManager.Instance.googleAnalytics.LogScreen("Tucunare");
	}

	void ShowDialogue() {
		Dialogue.Instance.Show(minigameId, dialogue);
	}

	private void ShowTutorial() {
	    Tutorial.Instance.Show(minigameId);
	}
	
	public void DialogueEnd() {
	    ShowTutorial();
	}

	public void TutorialEnd() {
		ScreenManager.Instance.colliderMinigames.SetActive(false);
		playing = true;
		StartTimer();
		SpawnFish();
		SpawnTucunare();
		// canPause is set after StartTimer has created audioTimer, which ButtonPause pauses.
		canPause = true;
	}
	
	public void ClickedContinue() {
		// Undoes ButtonPause by restoring normal time and resuming the tick sound.
		Time.timeScale = 1f;
		audioTimer.Play();
	}
	
	public void ClickedBackToMenu() {
		// Stops spawning, the countdown and the tick sound before leaving for the menu.
		CancelInvoke("SpawnFish");
	    CancelInvoke("SpawnTucunare");		
		CancelInvoke("DecrementTime");
		SoundManager.StopSFXObject(audioTimer);
	}

	public void Hide() {
		// Blocks ButtonPause, and so Back, once the screen is hidden.
		canPause = false;
		StopCoroutine(Blink());
		SoundManager.StopSFX();
		gameObject.SetActive(false);
	}
	
	public void Back() {
	    if (ScreenManager.Instance.Animating) 
			return;
		ButtonPause();
	}

	public void Restart() {
		// Cancelling first keeps StartTimer's new InvokeRepeating from running beside the old one,
		// which would count down twice a second.
		CancelInvoke("DecrementTime");
		Load();
		StartTimer ();
		SpawnFish ();
		SpawnTucunare ();
		playing = true;
		Time.timeScale = 1f;
	}
	
	bool AlreadyCompleted() {
	    return highscore >= goal;
	}
	
	void StartTimer() {
		// The first decrement comes one second after the start and then every second; the tick
		// sound loops until it is stopped.
		InvokeRepeating("DecrementTime", 1f, 1f);
		audioTimer = SoundManager.PlaySFX("tick-tock-normal", true, 0f, float.MaxValue, float.MaxValue);
	}
	
	IEnumerator Blink() {
		// Eyes close for 0.2 to 0.35 seconds and open for 2 to 4, then a new Blink starts the
		// cycle again.
		spriteEye.spriteName = "AM-protagonist-Eyes-Closed";
		yield return new WaitForSeconds(Random.Range(0.2f, 0.35f));
		spriteEye.spriteName = "AM-Protagonist-Eyes-Open";
		yield return new WaitForSeconds(Random.Range(2f, 4f));
		StartCoroutine(Blink());
	}
	
	void TimeUp() {
	    // The gameOver guard keeps a second TimeUp from stopping sounds or calling GameOver again.
	    if(!gameOver) {
    	    SoundManager.StopSFXObject(audioTimer);
		    CancelInvoke("DecrementTime");
		    GameOver();
	    }
	}
	
	void Recycle() {
		// Returns a hooked fish to its pool and clears the reference, so it is not recycled twice.
		if (fishHooked != null) {
			fishHooked.Recycle();
			fishHooked = null;
		}
	}

	void GameOver() {
	    if(!gameOver) {
    	    CancelInvoke("SpawnFish");
		    CancelInvoke("SpawnTucunare");
    	    SoundManager.StopSFXObject(audioFishingRod);
		    gameOver = true;
		    // Taken before highscore is updated, so it tells whether the goal had been reached in
		    // an earlier run.
		    bool hadBeenCompleted = highscore >= goal;
		    bool newHighscore = false;
		    // Example: a highscore of 500 and a score of 650 save 650 under HighscoreTucunare.
		    // Because 650 >= 600, mission complete is shown with newHighscore true and
		    // hadBeenCompleted false; a score of 550 would show the fail screen with goal 600.
		    if(score > highscore) {
			    newHighscore = true;
			    highscore = score;
			    PlayerPrefs.SetInt("HighscoreTucunare", highscore);
		    }
		    if(score >= goal) {
		        ScreenManager.Instance.screenMissionComplete.Set(minigameId, score, highscore, hadBeenCompleted, newHighscore);
			    ScreenManager.Instance.ShowUpon(ScreenManager.Instance.screenMissionComplete);
		    } else {
	    		ScreenManager.Instance.screenMissionFail.Set(score, goal, string.Empty);
			    ScreenManager.Instance.ShowUpon(ScreenManager.Instance.screenMissionFail);
		    }
	    }
	}

	public void ButtonPause() {
		if(ScreenManager.Instance.Animating)
			return;
		if(!canPause)
			return;
		audioTimer.Pause();
		// timeScale 0 also freezes the Invoke timers that drive the countdown and spawns, until
		// ClickedContinue or Restart sets it back to 1.
		Time.timeScale = 0f;
		ScreenManager.Instance.ShowUpon(ScreenManager.Instance.screenPause);
	}

	public void UpdateLanguage() {
		
	}

	private void RecycleFish() {
		Recycle();
	}
}
