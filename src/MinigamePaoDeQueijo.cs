/*
 * Runs a timed bakery round with three trays that cycle between a preparing slot at x 430, the
 * oven at 850 and a waiting slot at 1270. ButtonAddPao counts units onto the preparing tray,
 * ButtonBake scores that weight against the oldest order and rotates the trays, and the Bake
 * coroutine raises progressBake step by step. ButtonDeliver scores the bake, advances the order
 * queue and slides the tray off, and EndDeliver empties it back into the oven slot. A repeating
 * DecrementTime call drives the clock, with a looping tick that pause and continue stop and
 * resume.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;

public partial class MinigamePaoDeQueijo : MonoBehaviour, IMinigame, IScreen
{
	public int minigameId;
	public List<Dialogue.SpeechPerson> dialogue;
	public UILabel labelScore;
	public UILabel labelGoal;
	public UILabel labelTime;
	
	private int timeRemaining;
	private int timeTotal = 30;
	
	public Transform clock;
	public UISprite spriteClock;
	private List<int> orders = new List<int>();
	public Transform labelOrder;
	public Vector2[] ordersPositions;
	private List<UILabel> labelsOrder;
	public Color colorRight;
	public Color colorWrong;
	public UILabel labelResult;
	public UILabel labelGrams;
	public Transform paoDeQueijo;
	public Transform[] trays;
	
	public UIButton buttonAdvance;
	public UIButton buttonAddPao;
	public UISprite spriteTemperature;
	
	public float progressBake;
	public Transform containerDown;
	public Transform containerUp;
	private float temperature = 1f;
	private float temperatureIncrease = 0.1f;
	private float bakeSpeed = 0.1f;
	public int bakeAmount = 10;
	/// <summary>
	/// A delivery counts as right when progressBake is within bakeAmount of this value, so with
	/// steps of 10 progress 60, 70 or 80 scores.
	/// </summary>
	private float progressPerfect = 70f;
	
	private int distanceBetween = 60;
	private int initialPos = -120;
	
	/// <summary>
	/// Random.Range excludes the upper bound, so an order is 4 to 8 units, shown as 60g to 120g at
	/// gramsPerUnit 15.
	/// </summary>
	private int[] rangeOrder = new int[] { 4, 9 };
	
	/// <summary>
	/// Unit count per tray, indexed like trays; it keeps counting past the 10 units actually
	/// spawned.
	/// </summary>
	private int[] qtyPaesDeQueijo = new int[3];
	
	private List<PaoDeQueijo>[] paesDeQueijo = new List<PaoDeQueijo>[3];
	private int gramsPerUnit = 15;
	
	private int currentSpawnPos;
	private int currentLabelOrderIndex;
	
	private int goal = 650;
	private int score;
	private int highscore;
	private bool baking;
	private bool gameOver;
	private bool initialized;

	private int pointsRightWeight = 50;
    private int pointsWrongWeight = -10;
    private int pointsRightBake = 50;
    private int pointsWrongBake = -10;

    /// <summary>
    /// indexBaking is -1 while the oven is empty; indexLast is the tray the next bake pushes on to
    /// 1270.
    /// </summary>
    private int indexBaking;
    private int indexPreparing = 0;
    private int indexLast;

    AudioSource audioTimer;
    private bool canPause;
    
    /// <summary>
    /// Set from a delivery until its tray has slid off and been emptied; ButtonBake and
    /// ButtonDeliver both refuse to act meanwhile.
    /// </summary>
    private bool delivering;
    
	void Initialize()
	{
		if(!initialized)
		{
			initialized = true;
			
			highscore = PlayerPrefs.GetInt("HighscorePaoDeQueijo");
			labelGoal.text = goal.ToString();
			
			paoDeQueijo.CreatePool(12);
			labelOrder.CreatePool(6);
			labelResult.CreatePool(3);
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

		ScreenManager.Instance.googleAnalytics.LogScreen("Pao de Queijo");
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
		Time.timeScale = 1f;
		audioTimer.Play();
	}
	
	public void ClickedBackToMenu()
	{
		StopAnimations();
		CancelInvoke("StartTimer");
		CancelInvoke("DecrementTime");

		SoundManager.StopSFXObject(audioTimer);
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
		CancelInvoke("DecrementTime");
		CancelInvoke("StartTimer");
		StopAnimations();
		Load();
		Invoke("StartTimer", 1f);
		StartGame();
		Time.timeScale = 1f;
	}
	
	void Load()
	{
		SoundManager.StopSFXObject(audioTimer);
		
		// Also ends a Bake loop still running from the previous round.
		StopAllCoroutines();

		delivering = false;
		gameOver = false;
		score = 0;
		labelScore.text = "0";
		
		for(int i = 0; i < 3; i++)
		{
			qtyPaesDeQueijo[i] = 0;
			paesDeQueijo[i] = new List<PaoDeQueijo>();
		}
		paoDeQueijo.RecycleAll();
		currentSpawnPos = initialPos;
		
		buttonAdvance.isEnabled = false;
		
		temperature = 1f;
		spriteTemperature.fillAmount = 0.25f;
		timeRemaining = timeTotal;
		labelTime.text = timeRemaining.ToString();
		spriteClock.fillAmount = 1f;
		orders = new List<int>();
		labelOrder.RecycleAll();
		labelsOrder = new List<UILabel>();
		labelGrams.text = "0g";
		// Tray 0 starts preparing, tray 1 sits empty in the oven slot and tray 2 waits at 1270,
		// matching indexPreparing 0 and indexLast 1 below.
		trays[0].SetLocalPositionX(430);
		trays[1].SetLocalPositionX(850);
		trays[2].SetLocalPositionX(1270);
		
		progressBake = 0f;
		indexPreparing = 0;
		indexBaking = -1;
		indexLast = 1;
	}
	
	void StartGame()
	{
		AddFirstOrders();
	}
	
	bool AlreadyCompleted()
	{
		return highscore >= goal;
	}
	
	void StartTimer()
	{
		// First tick one second after the call, then every second, on scaled time, so timeScale 0
		// halts it.
		InvokeRepeating("DecrementTime", 1f, 1.0f);
		audioTimer = SoundManager.PlaySFX("tick-tock-normal", true);
	}
	
	void TimeUp()
	{
		if(!gameOver)
		{
			SoundManager.StopSFXObject(audioTimer);
			CancelInvoke("DecrementTime");
			GameOver();
		}
	}
	
	void GameOver()
	{
		if(!gameOver)
		{
			StopAllCoroutines();
			gameOver = true;
			bool alreadyCompleted = highscore >= goal;
			bool newHighscore = false;
			if(score > highscore)
			{
				newHighscore = true;
				highscore = score;
				PlayerPrefs.SetInt("HighscorePaoDeQueijo", highscore);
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
            // Paused rather than stopped, so ClickedContinue can resume it with Play.
            audioTimer.Pause();
            Time.timeScale = 0f;
            ScreenManager.Instance.ShowUpon(ScreenManager.Instance.screenPause);
        }
	}
	
	void AddOrder(int pos)
	{	
		orders.Add(UnityEngine.Random.Range(rangeOrder[0], rangeOrder[1]));
		
		UILabel labelOrder = this.labelOrder.Spawn(containerUp, ordersPositions[pos]).GetComponent<UILabel>();
		labelOrder.text = string.Format("{0}g", orders[orders.Count-1]*gramsPerUnit);

		labelOrder.transform.localScale = Vector3.one;
		labelOrder.gameObject.SetActive(true);

		labelsOrder.Add(labelOrder);
	}
	
	public void ButtonAddPao()
	{
		if(!buttonAdvance.isEnabled)
		{
			buttonAdvance.isEnabled = true;
		}
		
		AddPaoDeQueijo();
	}
	
	void RecycleOrder(Transform order)
	{	
		order.Recycle();
	}
	
	public void ButtonBake()
	{
		// The oven holds one tray: the next goes in once the last is delivered.
		if(delivering || indexBaking >= 0)
			return;

		// Compares the unit count, not grams, with the oldest order: 6 units against an order of 6
		// earns pointsRightWeight, any other count pointsWrongWeight.
		AddScore(qtyPaesDeQueijo[indexPreparing] == orders[0] ? pointsRightWeight : pointsWrongWeight);

		// The prepared tray goes into the oven (850), the empty one there moves on to 1270 and the
		// one at 1270 comes up to be prepared at 430.
		int indexNext = 3 - indexPreparing - indexLast;
		trays[indexPreparing].DOLocalMoveX(850, 0.3f).SetId("Trays");
		trays[indexLast].DOLocalMoveX(1270, 0.3f).SetId("Trays");
		trays[indexNext].DOLocalMoveX(430, 0.3f).SetId("Trays");
		indexBaking = indexLast = indexPreparing;
		indexPreparing = indexNext;
		currentSpawnPos = initialPos;
		labelGrams.text = "0g";
		buttonAdvance.isEnabled = false;

		// The game's first tray lights the oven; a delivery turns it off until the next tray.
		if(temperature == 1f)
			StartFirstBake();
		else
			StartBake();

		// Each tray bakes hotter than the last; temperature 1 fills a quarter of the thermometer.
		temperature += temperatureIncrease;
		// On the first bake temperature goes from 1 to 1.1 and the fill from 0.25 to 0.275.
		spriteTemperature.fillAmount = temperature / 4f;
	}
	
	public void ButtonDeliver()
	{	
		if(delivering || indexBaking < 0)
			return;

		// Ends the Bake loop so progressBake holds the value scored below.
		StopAllCoroutines();
		delivering = true;
		AddScore(Mathf.Abs(progressBake - progressPerfect) <= bakeAmount ? pointsRightBake : pointsWrongBake);

		// The first order is done: the others move up and a new one comes last.
		RecycleOrder(labelsOrder[0].transform);
		labelsOrder.RemoveAt(0);
		orders.RemoveAt(0);
		for(int i = 0; i < labelsOrder.Count; i++)
			labelsOrder[i].transform.localPosition = ordersPositions[i];
		// The new order takes the slot freed at the end, so the number of orders shown stays the
		// same.
		AddOrder(labelsOrder.Count);

		// The index is copied before indexBaking is cleared so the completion callback still knows
		// which tray to empty.
		int index = indexBaking;
		indexBaking = -1;
		trays[index].DOLocalMoveX(1920, 0.5f).SetId("Trays").OnComplete(() => EndDeliver(trays[index], index));
	}
	
	void EndDeliver(Transform trayDeliver, int index)
	{
		progressBake = 0f;

		// Recicla os pães de queijo que foram entregues
		for(int i = 0; i < paesDeQueijo[index].Count; i++)
		{
			paesDeQueijo[index][i].Recycle<PaoDeQueijo>();
		}
		// Remove os pães da lista de pães de queijo no forno
		paesDeQueijo[index] = new List<PaoDeQueijo>();
		qtyPaesDeQueijo[index] = 0;

		delivering = false;
		
		// The emptied tray returns to the oven slot, where the next ButtonBake moves it on to 1270
		// as indexLast.
		trayDeliver.SetLocalPositionX(850);
	}
	
	void AddPaoDeQueijo()
	{	
        SoundManager.PlaySFX("putting");
        
		qtyPaesDeQueijo[indexPreparing]++;
		labelGrams.text = (qtyPaesDeQueijo[indexPreparing]*gramsPerUnit)+"g";

		// Only the first 10 units are spawned: units one to five at x -120, -60, 0, 60 and 120,
		// then units six to ten from -105 in steps of 60.
		if(qtyPaesDeQueijo[indexPreparing] <= 10)
		{
			PaoDeQueijo pao = paoDeQueijo.Spawn(trays[indexPreparing], new Vector3(currentSpawnPos, -38f)).GetComponent<PaoDeQueijo>();

			pao.cachedTransform.localScale = Vector3.one;
			pao.gameObject.SetActive(true);

			paesDeQueijo[indexPreparing].Add(pao);
			currentSpawnPos+=distanceBetween;

			// Da uma leve desalinhada nos pães pra ficar mais natural
			if(qtyPaesDeQueijo[indexPreparing] == 5)
			{
				currentSpawnPos = initialPos+15;
			}

			// Units six to ten get lower depths and a slightly darker tint so they sit behind the
			// front row; both rows start at alpha 0.
			if(qtyPaesDeQueijo[indexPreparing] > 5)
			{	
				pao.FromBack(true);
				pao.sprite.depth = 12;
				pao.spriteCru.depth = 11;
				pao.sprite.color = new Color(0.9f, 0.9f, 0.9f, 0);
			}
			else
			{	
				pao.FromBack(false);
				pao.sprite.depth = 14;
				pao.spriteCru.depth = 13;
				pao.sprite.color = new Color(1f, 1f, 1f, 0);
			}
		}
	}
	
	void StartFirstBake()
	{
		delivering = false;
		StartCoroutine(Bake());
	}
	
	void StartBake()
	{
		StartCoroutine(Bake());
	}
	
	IEnumerator Bake()
	{
		// StartCoroutine runs up to this yield at once, so the first wait uses the temperature
		// from before ButtonBake raises it: on the first bake 0.1 seconds, then about 0.09 seconds
		// per step at 1.1.
		yield return new WaitForSeconds(bakeSpeed / temperature);
		
		progressBake += bakeAmount;

		if(indexBaking >= 0)
		{
			if(paesDeQueijo[indexBaking] != null)
			{
				for(int i = 0; i < paesDeQueijo[indexBaking].Count; i++)
				{
					paesDeQueijo[indexBaking][i].SetBakeProgress(progressBake);
				}
			}
		}
		
		// The loop restarts itself after every step and keeps going until StopAllCoroutines is
		// called, as in ButtonDeliver, GameOver and Load.
		StartCoroutine(Bake());
	}
	
	public void UpdateLanguage()
	{
	}
}
