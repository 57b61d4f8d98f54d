/*
 * Runs a timed round of dragging ingredients onto a dish and scoring the result against a goal.
 * Initialize, run once, reads each dish template's ingredient ids from the first character of its
 * children's names and stores the ingredient buttons' starting positions. Show goes through
 * Initialize, Load and then the dialogue or the tutorial; TutorialEnd or Restart starts play.
 * Dragged ingredients are collected by AddIngredient, and GameOver saves a new highscore and opens
 * the complete or fail screen.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public partial class MinigameCaribeu : MonoBehaviour, IMinigame, IScreen
{
	public int minigameId;
	public List<Dialogue.SpeechPerson> dialogue;
	public UILabel labelScore;
	public UILabel labelGoal;
	public UILabel labelTimer;
	public Transform scoreParent;
	
	public Transform dish;
	public Transform dishCenter;
	public DragIngredient[] ingredientesDrag;
	private int currentDish;
	
	public Transform[] dishes;
	
	/// <summary>
	/// Per dish, the template's ingredients with id, local position and sprite; itemsInDish holds
	/// the same ids in the same order.
	/// </summary>
	public List<InfoDish>[] infoDishes;
	private List<int>[] itemsInDish;
	
	public UIButton buttonReady;
	public Transform labelResultDish;
	
	public Transform[] buttonsIngredients;
	public Transform[] posButtonsIngredients;
	private Vector3[] originalPosButtonsIngredients;
	
	private List<DragIngredient> ingredientsAdded;
	
	public Color colorExcelent;
	public Color colorGood;
	public Color colorBad;
	public Color colorWrong;
	public Color colorMiss;
	
	private int pointsExcelent = 100;
    private int pointsGood = 70;
    private int pointsBad = 20;
    private int pointsWrong = -20;
    private int pointMiss = -20;
	
	private int goal = 350;
    private int score;
    private int highscore;
    private bool gameOver;
    private bool initialized;
    
    private int time;
    private int timeTotal = 60;
    private bool canPause;
    
	void Initialize()
	{
		if(!initialized)
		{
			initialized = true;
			
			labelResultDish.CreatePool(2);
			highscore = PlayerPrefs.GetInt("HighscoreCaribeu");
			labelGoal.text = goal.ToString();

            originalPosButtonsIngredients = new Vector3[buttonsIngredients.Length];
            
			infoDishes = new List<InfoDish>[dishes.Length];
			itemsInDish = new List<int>[dishes.Length];
			
			for(int i = 0; i < dishes.Length; i++)
			{
				infoDishes[i] = new List<InfoDish>();
				itemsInDish[i] = new List<int>();
				
				// Every dish needs a child named Ingredientes; its children are read in hierarchy
				// order.
				foreach(Transform ingrediente in dishes[i].FindChild("Ingredientes"))
				{
					// Only the first character is parsed, so a child whose name starts with 3
					// gives id 3 and ids run from 0 to 9; a name that does not start with a digit
					// makes int.Parse throw.
					char c = ingrediente.name[0];
					int id = int.Parse(c.ToString());

					infoDishes[i].Add(new InfoDish(id, ingrediente.localPosition, ingrediente.GetComponent<UISprite>()));
					
					itemsInDish[i].Add(id);
				}
			}
			
			for(int i = 0; i < buttonsIngredients.Length; i++)
			{
				originalPosButtonsIngredients[i] = buttonsIngredients[i].localPosition;
			}

			for(int i = 0; i < ingredientesDrag.Length; i++)
			{
				// Drag sprites start at alpha 0.01 rather than 0, nearly invisible.
				ingredientesDrag[i].GetComponent<UISprite>().alpha = 0.01f;
			}
		}
	}

	// Chamado pelo menu
	public void Show()
	{
		labelScore.text = "0";
		gameObject.SetActive(true);

		Initialize();
		
		Load();
		
		if(!AlreadyCompleted())
			Invoke("ShowDialogue", 2.5f);
		else
			Invoke("ShowTutorial", 0.8f);

		ScreenManager.Instance.googleAnalytics.LogScreen("Caribeu");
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
	}
	
	public void ClickedBackToMenu()
	{
		StopAllCoroutines();
		// Cancels the repeating DecrementTimer call so the clock stops when the player leaves;
		// added ingredients are reset only when the list exists.
		CancelInvoke("DecrementTimer");
		
        if(ingredientsAdded != null)
            for(int i = 0; i < ingredientsAdded.Count; i++)
            {
                ingredientsAdded[i].Reset();
            }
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
		// The previous round's DecrementTimer is cancelled first so the old round's clock does not
		// keep ticking.
		CancelInvoke("DecrementTimer");
		Load();
		StartGame();
		Time.timeScale = 1f;
	}
	
	bool AlreadyCompleted()
	{
		return highscore >= goal;
	}
	
	public void AddIngredient(DragIngredient ingredient)
	{
		// The ingredient is reparented to the dish; the ready button is enabled when the count
		// reaches exactly 1, and later additions leave it as it is.
		ingredientsAdded.Add(ingredient);
		ingredient.transform.parent = dish;
		
		if(ingredientsAdded.Count == 1)
		{
			buttonReady.isEnabled = true;
		}
	}
	
	void GameOver()
	{
		// The gameOver flag makes the body run once per round however often it is called.
		if(!gameOver)
		{	
			gameOver = true;

			// Read before the highscore changes, so it tells the complete screen whether an
			// earlier round had met the goal. Example: highscore 300 and score 400 give
			// alreadyCompleted false and newHighscore true, and 400 is saved.
			bool alreadyCompleted = highscore >= goal;
			bool newHighscore = false;
			// A score equal to the highscore is neither a new highscore nor saved.
			if(score > highscore)
			{
				newHighscore = true;
				highscore = score;
				PlayerPrefs.SetInt("HighscoreCaribeu", highscore);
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
        }
        
        public void ButtonPause()
	{
        if(!ScreenManager.Instance.Animating && canPause)
        {
            Time.timeScale = 0f;
            ScreenManager.Instance.ShowUpon(ScreenManager.Instance.screenPause);
        }
	}
	
	public void UpdateLanguage()
	{
	}
}
