/*
 * Runs a cutting round: while playing and cutting is allowed, a click on the lower part of the
 * screen calls Cut, and points reach the score through AddScore. Show, the dialogue and the
 * tutorial lead to StartGame. Pausing clears canCut and stops time, and ClickedContinue restores
 * time and allows cutting again after a short delay. GameOver runs once, saves a higher score and
 * shows the complete or fail screen.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public partial class MinigameChurrasco : MonoBehaviour, IMinigame, IScreen
{
	public int minigameId;
	public List<Dialogue.SpeechPerson> dialogue;
	public UILabel labelScore;
	public UILabel labelGoal;
	public UISprite cutEffect;
	public Transform knife;
	public UISprite[] spriteLines;
	private UISprite currentSpriteLine;
	public Transform spriteCut;
	public Transform containerMid;

	private List<UISprite> listLines = new List<UISprite>();
	
	/// <summary>
	/// Both arrays have three entries, with thresholds rising as the point values fall; scoreFar is
	/// negative.
	/// </summary>
	private float[] distanceScores = new float[] {  8f, 14f, 20f };
	private int[] scores = new int[] { 100, 70, 50 };
	private int scoreFar = -50;
	
	private bool canCut;
	private int qtyCuts;
	
	private int goal = 400;
	private int score;
	private int highscore;
	private bool gameOver;
	private bool playing;
	
	private bool initialized;
	
	public Transform labelPoints;
	public Color[] scoreColors;
	private int scoreToAdd;
	
	public int knifeMoveSpeed = 100;
    
    private bool canPause;
    
	void Initialize()
	{
		if(!initialized)
		{
			initialized = true;

			highscore = PlayerPrefs.GetInt("HighscoreChurrasco");
			labelGoal.text = goal.ToString();
			
			// One pooled cut sprite per entry in spriteLines.
			spriteCut.CreatePool(spriteLines.Length);
		}
	}
	
	void Update()
	{
		if(!playing || !canCut)
			return;
		
		if(Input.GetMouseButtonDown(0))
		{
			// Input.mousePosition is measured from the bottom, so on a 1000 pixel high screen only
			// clicks below y 800 cut and the top fifth is ignored.
			if(Input.mousePosition.y < Screen.height * 0.8f)
				Cut();
		}
	}

	// Chamado pelo menu
	public void Show()
	{
		labelScore.text = "0";
		gameObject.SetActive(true);

		Initialize();
		
		Load();
		
		if(AlreadyCompleted())
			Invoke("ShowTutorial", 0.8f);
		else
			Invoke("ShowDialogue", 2.5f);

		ScreenManager.Instance.googleAnalytics.LogScreen("Churrasco");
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
		Time.timeScale = 1f;
		// Cutting comes back 0.3 seconds after resuming rather than on the same click.
		Invoke("EnableCut", 0.3f);
	}
	
	// Chamado pelos slots
	public void Hide()
	{
		canPause = false;
		gameObject.SetActive(false);
	}
	
	public void Back()
	{
		if(!ScreenManager.Instance.Animating)
        	ButtonPause();
	}
	
	public void Restart()
	{
		Load();
		StartGame();
		Time.timeScale = 1f;
	}
	
	bool AlreadyCompleted()
	{
		return highscore >= goal;
	}

	void EnableCut()
	{
		canCut = true;
	}
	
	void AddScore()
	{
		// A zero value counts as a miss and plays the error sound.
		if(scoreToAdd > 0)
            SoundManager.PlaySFX("point", false, 0.1f);
        else
            SoundManager.PlaySFX("error", false, 0.1f);

		// Goes through the Score setter, which also refreshes labelScore.
		Score += scoreToAdd;
	}
	
	void GameOver()
	{
		if(!gameOver)
		{
			// Clearing canCut makes Update ignore input once the round has ended.
			canCut = false;
			gameOver = true;

			bool alreadyCompleted = highscore >= goal;
			bool newHighscore = false;
			if(score > highscore)
			{
				newHighscore = true;
				highscore = score;
				PlayerPrefs.SetInt("HighscoreChurrasco", highscore);
			}

			if(score >= goal)
			{
				ScreenManager.Instance.screenMissionComplete.Set(minigameId, score, highscore, alreadyCompleted, newHighscore);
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
            get { return score; }
            set
            {
                score = value;
                labelScore.text = score.ToString();
            }
        }
        
        public void ButtonPause()
	{
        if(!ScreenManager.Instance.Animating && canPause)
        {
            // timeScale 0 does not stop Update, so canCut is cleared to keep clicks on the pause
            // screen from cutting.
            canCut = false;
            Time.timeScale = 0f;
            ScreenManager.Instance.ShowUpon(ScreenManager.Instance.screenPause);
        }
	}
	
	public void UpdateLanguage()
	{
	}
}
