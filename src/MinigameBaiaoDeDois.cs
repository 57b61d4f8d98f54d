/*
 * Runs a catch minigame in which items are launched from spawnPosition and the player slides a pan
 * by holding the left or right half of the screen. Items 0 to 4 score a point, and any item from 5
 * to 9 reaching ItemFellIntoThePan ends the game. A score of 15 or more at that moment counts as
 * completion. SpawnItem reschedules itself with a random delay that shrinks as the score rises, so
 * Load, GameOver and ClickedBackToMenu cancel it to break the chain. Update turns touches into a
 * move direction, and FixedUpdate turns that direction into pan velocity.
 */
using UnityEngine;
using System.Collections.Generic;

using TouchScript;
using TouchScript.Gestures;
using TouchScript.Hit;

public partial class MinigameBaiaoDeDois : MonoBehaviour, IMinigame, IScreen
{
    public int minigameId;

    public List<Dialogue.SpeechPerson> dialogue;

    public UILabel labelScore, labelGoal;

    int goal = 15;

    /// <summary>
    /// Percent chance that a spawn is a correct item. Random.Range(0, 100) yields 0 to 99, so
    /// values below 60 cover 60 of the 100 outcomes.
    /// </summary>
    int probabilityCorrectItem = 60;

    /// <summary>
    /// Minimum and maximum seconds between spawns at the start of a round; intervalSpawn is the
    /// working copy that gets shorter.
    /// </summary>
    float[] originalIntervalSpawn = {1, 1.7f};
    float[] intervalSpawn = new float[2];
    float decreaseAmount = 0.1f;
    float decreaseFrequency = 3;
    float minimumInterval =  0.5f;

    /// <summary>
    /// Prefab indexes below qtyCorrectItems are correct and the rest up to qtyItems are wrong. The
    /// name parsing in ItemFellIntoThePan relies on every index being a single digit.
    /// </summary>
    int qtyCorrectItems = 5;
    int qtyItems = 10;

    int score, highscore;
    bool gameOver;

    public Transform pan;
    public Rigidbody panRigidbody;
    public float moveSpeed = 10;
    public Transform[] items;
    public Transform spawnPosition;
    public Transform itemsParent;

    public Transform balloonChefBaiao;
    public Transform balloonParent;


    public Vector2 launchPower;
    public Vector2[] lauchesPower;

    int movePosition;

    /// <summary>
    /// Depth value passed to every balloon; nothing here changes it.
    /// </summary>
    int currentDepth = 100;

    bool playing, initialized;

    bool canPause;



    void Start()
    {
    }

    void Initialize()
    {
        if (!initialized)
        {
            initialized = true;

            // A missing key reads as 0, which is below the goal, so a new player sees the dialogue
            // first.
            highscore = PlayerPrefs.GetInt("HighscoreBaiao");

            labelGoal.text = goal.ToString();

            for (int i = 0; i < items.Length; i++)
            {
                // Prewarms three pooled copies of each item prefab and of the balloon.
                items[i].CreatePool(3);
            }

            balloonChefBaiao.CreatePool(3);
        }
    }

    public void Show()
    {
        // Physics.gravity is a global setting, so this low value slows every rigidbody in the
        // scene, including the thrown items.
        Physics.gravity = new Vector3(0, -3, 0);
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

        ScreenManager.Instance.googleAnalytics.LogScreen("Baiao de Dois");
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

        // The first spawn comes one second after play starts; SpawnItem schedules every later one
        // itself.
        Invoke("SpawnItem", 1);
        StartGame();

        canPause = true;
    }

    public void ClickedContinue()
    {
        Time.timeScale = 1;
    }

    public void ClickedBackToMenu()
    {
        // Setting gameOver blocks both further spawns and scoring in ItemFellIntoThePan while the
        // menu takes over.
        gameOver = true;

        CancelInvoke("SpawnItem");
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

        Invoke("SpawnItem", 1);
        StartGame();
    }

    void Load()
    {
        // Cancelling first keeps Restart from running two spawn chains at once.
        CancelInvoke("SpawnItem");

        for (int i = 0; i < items.Length; i++)
        {
            items[i].RecycleAll();
        }

        pan.SetLocalPositionX(0);

        // A fresh copy makes sure speed-ups from the previous round do not carry over.
        intervalSpawn = new float[] { originalIntervalSpawn[0], originalIntervalSpawn[1] };

        score = 0;
        labelScore.text = "0";

        gameOver = false;
    }

    bool AlreadyCompleted()
    {
        return highscore >= goal;
    }

    void StartGame()
    {
        playing = true;
    }

    void Update()
    {
        if (!gameOver && playing)
        {
            if (Input.GetMouseButton(0))
            {
                // Touches in the top 20% of the screen do not move the pan.
                if (Input.mousePosition.y < Screen.height * 0.8f)
                {
                    if (Input.mousePosition.x < Screen.width / 2f)
                    {
                        // At the ±520 edge the pan stops and its velocity is zeroed at once rather
                        // than on the next physics step.
                        if (pan.localPosition.x <= -520)
                        {
                            movePosition = 0;
                            panRigidbody.velocity = Vector3.zero;
                        }
                        else
                            movePosition = -1;
                    }
                    else
                    {
                        if (pan.localPosition.x >= 520)
                        {
                            movePosition = 0;
                            panRigidbody.velocity = Vector3.zero;
                        }
                        else
                            movePosition = 1;
                    }
                }
                else
                {
                    movePosition = 0;
                }
            }
            else
            {
                movePosition = 0;
            }
        }
        else
        {
            movePosition = 0;
        }
    }

    void FixedUpdate()
    {
        // Velocity is set on every physics step, so the pan stops on the next step after the touch
        // is released.
        panRigidbody.velocity = new Vector2(movePosition * moveSpeed, 0);     
    }

    public void ItemFellIntoThePan(Transform item)
    {
        if (!gameOver)
        {
            SoundManager.PlaySFX("ingredient-pan", false, 0.14f, float.MaxValue, Random.Range(0.95f, 1.05f));

            // Spawned items are named "Item " plus their prefab index, so character 5 is that
            // digit. For example, "Item 7" gives 7, which is a wrong item.
            int itemInt = int.Parse(item.name[5].ToString());

            if (itemInt < qtyCorrectItems)
            {
                Score++;

                // Every third correct catch lowers both spawn bounds by 0.1 s, as long as the
                // lower bound stays at or above 0.5 s. After the third catch the range goes from
                // 1–1.7 s to about 0.9–1.6 s.
                if (score % decreaseFrequency == 0 && intervalSpawn[0] - decreaseAmount >= minimumInterval)
                {
                    intervalSpawn[0] -= decreaseAmount;
                    intervalSpawn[1] -= decreaseAmount;
                }
            }
            else
            {
                GameOver();
            }
        }

        // This runs even after the game ends, so items that land late still return to the pool.
        item.Recycle();
    }

    void GameOver()
    {
        if (!gameOver)
        {
            playing = false;
            gameOver = true;

            CancelInvoke("SpawnItem");

            bool hasScoreBefore = highscore >= goal;
            bool hasNewHighscore = false;

            // The check is strictly greater, so tying the record does not count as a new
            // highscore.
            if (score > highscore)
            {
                hasNewHighscore = true;

                highscore = score;
                PlayerPrefs.SetInt("HighscoreBaiao", highscore);
            }

            if (score >= goal)
            {
                ScreenManager.Instance.screenMissionComplete.Set(minigameId, score, highscore, hasScoreBefore, hasNewHighscore);
                ScreenManager.Instance.ShowUpon(ScreenManager.Instance.screenMissionComplete);
            }
            else
            {
                ScreenManager.Instance.screenMissionFail.Set(score, goal, Localization.Get("FailBaiaoDeDois"));
                ScreenManager.Instance.ShowUpon(ScreenManager.Instance.screenMissionFail);
            }
        }
    }

    void SpawnItem()
    {
        if (!gameOver)
        {
            // Decided before the balloon spawns so that the balloon and the item drawn below use
            // the same outcome.
            bool correct = Random.Range(0, 100) < probabilityCorrectItem;

            int randomInt = 0;


            Transform balloon = balloonChefBaiao.Spawn(balloonParent, Vector3.zero);
            balloon.GetComponent<BalloonChefBaiao>().SetDepthTextAndAnimate(currentDepth, correct);
            balloon.gameObject.SetActive(true);


            if (correct)
                randomInt = Random.Range(0, qtyCorrectItems);
            else
                randomInt = Random.Range(qtyCorrectItems, qtyItems);

            
            Transform newItem = items[randomInt].Spawn(itemsParent, spawnPosition.localPosition);
            newItem.GetComponent<UISprite>().alpha = 1;
            // The name carries the prefab index so that ItemFellIntoThePan can read it back.
            newItem.name = "Item " + randomInt;
            newItem.localScale = Vector3.one;

            newItem.gameObject.SetActive(true);
                
            // Picks one preset launch velocity at random and also leaves it in the public
            // launchPower field.
            launchPower = lauchesPower[Random.Range(0, lauchesPower.Length)];

            Rigidbody itemRigidbody = newItem.GetComponent<Rigidbody>();
            itemRigidbody.velocity = launchPower;
            itemRigidbody.AddTorque(0, 0, Random.Range(0, -5), ForceMode.Impulse);

            SoundManager.PlaySFX("throw");

            // Float Random.Range includes both bounds, so the next spawn comes between the current
            // minimum and maximum interval.
            Invoke("SpawnItem", Random.Range(intervalSpawn[0], intervalSpawn[1]));
        }
    }

    public void ButtonPause()
    {
        if (!ScreenManager.Instance.Animating && canPause)
        {
            Time.timeScale = 0;
            ScreenManager.Instance.ShowUpon(ScreenManager.Instance.screenPause);
        }
    }

    public void UpdateLanguage()
    {
        
    }
}
