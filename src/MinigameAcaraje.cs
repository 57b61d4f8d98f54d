/*
 * Runs a timed find-the-items minigame whose score is the number of seconds left when it ends.
 * Show initializes once and loads state, then schedules the intro: a player with no saved result
 * gets the dialogue after 2.5 s, and a returning player goes straight to the tutorial after 0.8 s.
 * DialogueEnd opens the tutorial, and TutorialEnd starts the countdown and enables pausing. Rapid
 * touches open a penalty overlay that counts down through chained Invoke calls, so the timer and
 * penalty invokes are cancelled on time-up and back-to-menu. The best remaining time is kept in
 * PlayerPrefs under "HighscoreAcaraje".
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using TouchScript.Gestures;

public partial class MinigameAcaraje : MonoBehaviour, IMinigame, IScreen
{
    public int minigameId;

    public List<Dialogue.SpeechPerson> dialogue;

    public UISprite spriteClickPenalty;
    public UILabel labelTime, labelPenaltyTime;
    
    public Transform clock;
    public UISprite spriteClock;

    public Transform[] transformLabels;
    public UILabel[] labelsItems;
    public Transform[] items;

    public Transform itemsParent, labelsParent;

    Vector2[] itemsOriginalPosition;

    int penaltyTimeRemaining;


    /// <summary>
    /// Seconds the penalty overlay counts down; ClosePenalty resets penaltyTimeRemaining to this
    /// value.
    /// </summary>
    int penaltyTime = 3;

    int timeTotal = 45;
    int timeRemaining;

    int consecutiveClicks;
    /// <summary>
    /// Exact touch count that opens the penalty, provided each touch comes within the reset window
    /// of the previous one.
    /// </summary>
    int clicksToPenalty = 3;

    /// <summary>
    /// Seconds without a touch before the consecutive-touch count drops back to zero.
    /// </summary>
    float timeToResetPenalty = 0.5f;



    /// <summary>
    /// UpdateLanguage picks each label's localization key through this index list instead of the
    /// loop index.
    /// </summary>
    List<int> intItems = new List<int>() { 0, 1, 2, 3, 4, 5, 6 };
    int itemsFound;
    
    int score;
    /// <summary>
    /// 999 is the "never completed" sentinel; more time left is better here, so GameComplete
    /// lets any real result replace it.
    /// </summary>
    int highscore = 999;

    bool initialized;

    AudioSource audioTimer;

    bool gameOver;
    bool canPause;

    void Initialize()
    {
        if (!initialized)
        {
            initialized = true;

            // With no saved value this falls back to the 999 sentinel, so AlreadyCompleted is
            // false for a new player.
            highscore = PlayerPrefs.GetInt("HighscoreAcaraje", 999);

            penaltyTimeRemaining = penaltyTime;

            for (int i = 0; i < labelsItems.Length; i++)
            {
                labelsItems[i].text = Localization.Get("ItemAcaraje" + i);
            }

            // Records each item's starting local position once, on the first Show only.
            itemsOriginalPosition = new Vector2[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                itemsOriginalPosition[i] = new Vector2(items[i].localPosition.x, items[i].localPosition.y);
            }
        }
    }



    public void Show()
    {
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

        ScreenManager.Instance.googleAnalytics.LogScreen("Acaraje");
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

        StartTimer();

        canPause = true;
    }

    public void ClickedContinue()
    {
        // Undoes ButtonPause by restoring the time scale and resuming the ticking sound it paused.
        Time.timeScale = 1;
        audioTimer.Play();
    }

    public void ClickedBackToMenu()
    {
        // Stops a running penalty countdown so the overlay closed below does not reopen its label
        // updates.
        CancelInvoke("DecrementPenalty");

        // StartTimer may still be pending from Restart's 1 s delay.
        CancelInvoke("StartTimer");
        CancelInvoke("DecrementTime");
        SoundManager.StopSFXObject(audioTimer);
        ClosePenalty();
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
        Load();

        Time.timeScale = 1;

        Invoke("StartTimer", 1);
    }

    void StartTimer()
    {
        // Calls DecrementTime once per second, starting after one second, until a CancelInvoke
        // stops it.
        InvokeRepeating("DecrementTime", 1, 1);
        audioTimer = SoundManager.PlaySFX("tick-tock-normal", true);
    }

    void TimeUp()
    {
        // Guard so that a second call after the game has ended does nothing.
        if (!gameOver)
        {
            CancelInvoke("DecrementPenalty");
            ClosePenalty();
            SoundManager.StopSFXObject(audioTimer);
            CancelInvoke("DecrementTime");

            gameOver = true;
            // The time left is the result; the fail screen receives a goal of 0 and no message.
            score = timeRemaining;

            ScreenManager.Instance.screenMissionFail.Set(score, 0, string.Empty);
            ScreenManager.Instance.ShowUpon(ScreenManager.Instance.screenMissionFail);
        }
    }

    /// <summary>
    /// More remaining time counts as better, so a new record needs score &gt; highscore, or no
    /// record yet.
    /// </summary>
    void GameComplete()
    {
        gameOver = true;
        score = timeRemaining;

        bool hasScoreBefore = highscore < 999;
        bool hasNewHighscore = false;

        // Example: a first finish with 12 s left is saved even though 12 < 999. A later 20 s
        // replaces it, but 10 s does not.
        if (score > highscore || !hasScoreBefore)
        {
            hasNewHighscore = true;
            
            highscore = score;
            PlayerPrefs.SetInt("HighscoreAcaraje", highscore);
        }

        ScreenManager.Instance.screenMissionComplete.Set(minigameId, score, highscore, hasScoreBefore, hasNewHighscore);
        ScreenManager.Instance.ShowUpon(ScreenManager.Instance.screenMissionComplete);
    }

    bool AlreadyCompleted()
    {
        return highscore < 999;
    }

    public void TouchScreen()
    {
        consecutiveClicks++;

        // Example: touches at 0, 0.3 and 0.6 s count 1, 2 and 3 and open the penalty, because each
        // earlier touch restarted the 0.5 s reset. Touches at 0 and 0.6 s count 1 and then 1
        // again. A fourth quick touch makes the count 4, so only the third touch opens it.
        if (consecutiveClicks == clicksToPenalty)
        {
            ShowPenalty();
        }
        else
        {
            // The third touch skips this branch, so the reset scheduled by the second touch still
            // clears the count 0.5 s later.
            CancelInvoke("ResetClicks");
            Invoke("ResetClicks", timeToResetPenalty);            
        }
    }

    void ResetClicks()
    {
        consecutiveClicks = 0;
    }

    void ShowPenalty()
    {
        SoundManager.PlaySFX("error");

        // penaltyTimeRemaining holds the full penaltyTime here because every ClosePenalty restores
        // it.
        labelPenaltyTime.text =  string.Format(Localization.Get("ClickHiddenMsg2"), penaltyTimeRemaining);

        spriteClickPenalty.DOFade(1, 0.4f);
        // Starts the one-second chain that DecrementPenalty continues by rescheduling itself.
        Invoke("DecrementPenalty", 1);
    }

    void ClosePenalty()
    {
        penaltyTimeRemaining = penaltyTime;
        spriteClickPenalty.DOFade(0, 0.2f);
    }

    void DecrementPenalty()
    {
        // With penaltyTime 3 the label shows 3, 2, 1 and then 0, and the overlay fades out about
        // three seconds after it appeared.
        penaltyTimeRemaining--;
        if (penaltyTimeRemaining <= 0)
        {
            labelPenaltyTime.text = string.Format(Localization.Get("ClickHiddenMsg2"), 0);
            ClosePenalty();
        }
        else
        {
            labelPenaltyTime.text = string.Format(Localization.Get("ClickHiddenMsg2"), penaltyTimeRemaining);
            Invoke("DecrementPenalty", 1);
        }
    }

    void StrikethroughItem(UILabel label)
    {
        SoundManager.PlaySFX("pencil");
        // Wraps the current text in NGUI's [s] strikethrough markup; a second call on the same
        // label nests the tags.
        label.text = string.Format("[s]{0}[/s]", label.text);
    }

    public void ButtonPause()
    {
        // canPause is only true between TutorialEnd, which has just assigned audioTimer through
        // StartTimer, and Hide.
        if (!ScreenManager.Instance.Animating && canPause)
        {
            Time.timeScale = 0;
            audioTimer.Pause();
            ScreenManager.Instance.ShowUpon(ScreenManager.Instance.screenPause);
        }
    }

    public void UpdateLanguage()
    {
        for (int i = 0; i < labelsItems.Length; i++)
        {
            labelsItems[i].text = Localization.Get("ItemAcaraje" + intItems[i]);
        }
    }
}
