/*
 * Runs a 60-second sandwich-building minigame with a goal of 800 points and the best score saved
 * under "HighscoreBauru". Show initializes pools once and resets state in Load, then reaches
 * TutorialEnd through the dialogue or the tutorial. TutorialEnd starts play and the one-second
 * countdown. The countdown is a repeating DecrementTime invoke paired with a looping tick sound.
 * Restart, ClickedBackToMenu and TimeUp each cancel it, and TimeUp hands off to GameOver, which
 * picks the complete or fail screen. Sandwich parts and their info copies, tables and penalty
 * labels all come from object pools that Load and RecycleTable refill.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class MinigameBauru : MonoBehaviour, IMinigame, IScreen
{
    public int minigameId;

    public List<Dialogue.SpeechPerson> dialogue;

    public UILabel labelScore, labelGoal, labelTime;

    /// <summary>
    /// Round length in seconds; Load copies it into timeRemaining and the time label.
    /// </summary>
    int timeTotal = 60;

    

    public Transform clock;
    public UISprite spriteClock;

    public Transform labelPenalty;

    int timeRemaining;
    int penaltyTime = 4;


    //Sanduiche

    public Transform[] sandwichInfoParts;
    public Transform[] sandwichParts;

    public Transform infoSandwich, sandwichTable;

    Transform currentSandwichTable;

    float currentPosSandwich;

    int[] orderSizeRange = {3, 8};
    int[] currentOrder;

    List<int> createdOrder;


    public Transform containerUp;
    public Transform containerDown;

    int score, highscore;
    /// <summary>
    /// Score needed for the complete screen and for AlreadyCompleted to skip the dialogue.
    /// </summary>
    int goal = 800;
    int pointsIngredient = 10;

    bool gameOver;

    bool initialized;

    AudioSource audioTimer;



    UISprite[] infoSprites;


    int ingredientIndex;

    bool canPause;

    void Initialize()
    {
        if (!initialized)
        {
            initialized = true;

            // A missing key reads as 0, which is below the goal, so a new player gets the
            // dialogue.
            highscore = PlayerPrefs.GetInt("HighscoreBauru");
            labelGoal.text = goal.ToString();

            for (int i = 0; i < sandwichInfoParts.Length; i++)
            {
                // Part indices 0 and 4 get two pooled copies each and the others get four.
                // sandwichParts is indexed by the same loop, so it needs at least as many entries
                // as sandwichInfoParts.
                if (i == 0)
                {
                    sandwichInfoParts[i].CreatePool(2);
                    sandwichParts[i].CreatePool(2);
                }
                else if (i == 4)
                {
                    sandwichInfoParts[i].CreatePool(2);
                    sandwichParts[i].CreatePool(2);
                }
                else
                {
                    sandwichInfoParts[i].CreatePool(4);
                    sandwichParts[i].CreatePool(4);
                }
            }

            sandwichTable.CreatePool(2);

            labelPenalty.CreatePool(2);
        }
    }
    
    public void Show()
    {
        labelScore.text = "0";
        
        gameObject.SetActive(true);

        Initialize();
        Load();

        if (AlreadyCompleted())
        {
            Invoke("ShowTutorial", 0.8f);
        }
        else
        {
            Invoke("ShowDialogue", 2.5f);
        }

        ScreenManager.Instance.googleAnalytics.LogScreen("Bauru");
    }

    void ShowDialogue()
    {
        Dialogue.Instance.Show(minigameId, dialogue);
    }

    void ShowTutorial()
    {
        Tutorial.Instance.Show(minigameId);
    }

    public void DialogueEnd()
    {
        ShowTutorial();
    }

    public void TutorialEnd()
    {
        ScreenManager.Instance.colliderMinigames.SetActive(false);

        StartGame();
        StartTimer();

        canPause = true;
    }

    public void ClickedContinue()
    {
        Time.timeScale = 1;
        audioTimer.Play();
    }

    public void ClickedBackToMenu()
    {
        CancelInvoke("StartTimer");
        CancelInvoke("DecrementTime");
        SoundManager.StopSFXObject(audioTimer);
    }

    public void Hide()
    {
        canPause = false;

        gameObject.SetActive(false);
    }

    public void Back()
    {
        if (!ScreenManager.Instance.Animating) 
            ButtonPause();
    }

    public void Restart()
    {
        // Cancelling the pending start and the running countdown first keeps two DecrementTime
        // repeats from stacking.
        CancelInvoke("StartTimer");
        CancelInvoke("DecrementTime");

        Load();
        StartGame();

        // The new countdown starts one second after the restart, and its first tick comes one
        // second after that.
        Invoke("StartTimer", 1);
        Time.timeScale = 1;
    }

    void Load()
    {
        // Silences the tick loop from the previous round before StartTimer creates a new one.
        SoundManager.StopSFXObject(audioTimer);

        spriteClock.fillAmount = 1;
        // Returns the clock display to full and to its starting height.
        clock.SetLocalPositionY(100);

        score = 0;
        labelScore.text = "0";
        labelTime.text = timeTotal.ToString();
        gameOver = false;
        timeRemaining = timeTotal;

        // Recycles only part types 0 to 4, so both part arrays need at least five entries.
        for (int i = 0; i < 5; i++)
        {
            sandwichInfoParts[i].RecycleAll();
            sandwichParts[i].RecycleAll();
        }

        sandwichTable.RecycleAll();
    }

    bool AlreadyCompleted()
    {
        return highscore >= goal;
    }

    void StartTimer()
    {
        // First tick after one second, then one every second until it is cancelled.
        InvokeRepeating("DecrementTime", 1, 1);
        audioTimer = SoundManager.PlaySFX("tick-tock-normal", true);
    }

    void GameOver()
    {
        if (!gameOver)
        {
            gameOver = true;

            bool hasScoreBefore = highscore >= goal;
            bool hasNewHighscore = false;

            // Ties do not count as a new record.
            if (score > highscore)
            {
                hasNewHighscore = true;

                highscore = score;
                PlayerPrefs.SetInt("HighscoreBauru", highscore);
            }

            // Example: 790 points shows the fail screen with a goal of 800, while 800 or more
            // shows the complete screen.
            if (score >= goal)
            {
                ScreenManager.Instance.screenMissionComplete.Set(minigameId, score, highscore, hasScoreBefore, hasNewHighscore);
                ScreenManager.Instance.ShowUpon(ScreenManager.Instance.screenMissionComplete);
            }
            else
            {
                ScreenManager.Instance.screenMissionFail.Set(score, goal, string.Empty);
                ScreenManager.Instance.ShowUpon(ScreenManager.Instance.screenMissionFail);
            }
        }
    }

    int Score
    {
        get
        {
            return score;
        }
    }

    void TimeUp()
    {
        if (!gameOver)
        {
            SoundManager.StopSFXObject(audioTimer);
            CancelInvoke("DecrementTime");
            GameOver();
        }
    }

    void RecycleTable(Transform[] transforms)
    {
        for (int i = 0; i < transforms.Length; i++)
        {
            // The transform named "Sprite Table" is left in place, and every other one goes back
            // to its pool.
            if (transforms[i].name != "Sprite Table")
                transforms[i].Recycle();

        }
    }

    public void ButtonPause()
    {
        if (!ScreenManager.Instance.Animating && canPause)
        {
            // canPause only becomes true in TutorialEnd, after StartTimer has assigned audioTimer.
            audioTimer.Pause();
            Time.timeScale = 0;
            ScreenManager.Instance.ShowUpon(ScreenManager.Instance.screenPause);
        }
    }

    public void UpdateLanguage()
    {
                
    }
}
