/*
 * Runs a cake-slicing minigame in which each press below the top 20% of the screen cuts at the
 * negated x of the cursor marker. The goal is 750 points, and the best score is saved under
 * "HighscoreBoloDeRolo". Update reacts only while playing is true, and it keeps running when the
 * time scale is 0. For that reason ButtonPause clears playing and ClickedContinue sets it again.
 * Show follows the dialogue-or-tutorial path into TutorialEnd. LastPiece classifies the leftover
 * piece as Small, Med or Large and plays the matching slice animation.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class MinigameBoloDeRolo : MonoBehaviour, IMinigame, IScreen
{

    public int minigameId;

    public List<Dialogue.SpeechPerson> dialogue;

    public UILabel labelScore, labelGoal;
    public UILabel labelThickness;

    public Transform boloParent;

    public UILabel labelRemainingCuts;
    public Transform labelsRemaining;

    public UISprite[] spritesCut;

    public Transform labelsThickness;

    public UISprite spriteBolo;
    public UISprite spriteEnd;
    public Transform spriteSlice;

    public Transform cursor;
    public Transform spriteLeftCursor;

    public Transform labelRightWrong;

    public Color colorRight, colorWrong;

    /// <summary>
    /// Thickness thresholds in cursor units. LastPiece widens each one by distance / 1.5, which is
    /// about 13.3.
    /// </summary>
    int minPosition = -10, maxPosition = -50;
    int distance = 20;

    int currentThickInt;

    /// <summary>
    /// These strings match the thickness names that LastPiece builds into sprite names and the keys
    /// that UpdateLanguage looks up.
    /// </summary>
    string[] allThickness = { "Small", "Med", "Large" };
    string currentThickness;

    int sizeBolo;

    int maxCuts = 10;
    int remainingCuts;


    int goal = 750;

    int pointsCorrect = 100, pointsIncorret = -10;

    int score, highscore;

    bool gameOver;

    bool initialized, playing;

    bool canPause;



    void Initialize()
    {
        if (!initialized)
        {
            initialized = true;

            // A missing key reads as 0, which is below the goal, so a new player sees the
            // dialogue.
            highscore = PlayerPrefs.GetInt("HighscoreBoloDeRolo");
            
            labelGoal.text = goal.ToString();

            labelRightWrong.CreatePool(2);
            spriteSlice.CreatePool(8);

            // Caches the cake sprite's full width once, at the first Show.
            sizeBolo = spriteBolo.width;
        }
    }
    
    void Update()
    {
        if (playing)
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (Input.mousePosition.y < Screen.height * 0.8f)
                {
                    // Cut receives the cursor's x negated, so a marker at -30 passes 30.
                    Cut((int)-spriteLeftCursor.localPosition.x);
                }
            }
        } 

    }
  
    void LastPiece()
    {
        // Width of the remaining cake, found by scaling the sprite width by its fill and
        // truncating to an int.
        int cutPos = (int)(spriteBolo.fillAmount * spriteBolo.width);

        string thick = string.Empty;

        // Example: cutPos 20 gives -20 ≥ -23.3, so Small. cutPos 40 gives -40 ≤ -36.7, so Large.
        // cutPos 30 falls between, so Med. Small therefore covers 23 and below, and Large covers
        // 37 and above.
        if (-cutPos >= minPosition - distance / 1.5f)
            thick = "Small";
        else if (-cutPos <= maxPosition + distance / 1.5f)
            thick = "Large";
        else
            thick = "Med";

        // Hides the cake and its end sprite so that only the spawned slice animation is visible.
        spriteBolo.enabled = false;
        spriteEnd.enabled = false;

        Transform item = spriteSlice.Spawn(boloParent, new Vector3(7, 0, 0));
        item.localScale = Vector3.one;
        item.gameObject.SetActive(true);

        UISpriteAnimation anim = item.GetComponent<UISpriteAnimation>();        
        anim.GetComponent<UISprite>().spriteName = "Bolo-Slice-" + thick + "-0";

        // RebuildSpriteList is needed after changing namePrefix so that the animation uses the
        // frames for the chosen thickness.
        anim.namePrefix = "Bolo-Slice-" + thick + "-";
        anim.RebuildSpriteList();
        anim.framesPerSecond = 6;
        anim.enabled = true;
        anim.Play();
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

        ScreenManager.Instance.googleAnalytics.LogScreen("Bolo de Rolo");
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

        canPause = true;
    }

    public void ClickedContinue()
    {
        // Re-enables the cutting that ButtonPause turned off.
        playing = true;
        Time.timeScale = 1;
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

        StartGame();

        Time.timeScale = 1;
    }

    bool AlreadyCompleted()
    {
        return highscore >= goal;
    }

    void GameOver()
    {
        if (!gameOver)
        {
            playing = false;
            gameOver = true;

            bool hasScoreBefore = highscore >= goal;
            bool hasNewHighscore = false;

            // The check is strictly greater, so tying the record does not count as a new
            // highscore.
            if (score > highscore)
            {
                hasNewHighscore = true;

                highscore = score;
                PlayerPrefs.SetInt("HighscoreBoloDeRolo", highscore);
            }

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

    public void ButtonPause()
    {
        if (!ScreenManager.Instance.Animating && canPause)
        {
            // Update still runs at time scale 0, so clearing playing is what blocks cuts while the
            // pause screen is open.
            playing = false;
            Time.timeScale = 0;
            ScreenManager.Instance.ShowUpon(ScreenManager.Instance.screenPause);
        }
    }

    public void UpdateLanguage()
    {
        // Refreshes the thickness label in the current language from the stored thickness name.
        labelThickness.text = Localization.Get("Thickness" + currentThickness);
    }
}
