/*
 * Runs a round in which pooled Doce objects ride a conveyor transform and each must get the
 * topping that matches it. Show activates the screen, runs Initialize once, resets the round with
 * Load, then opens either the dialogue or the tutorial; DialogueEnd leads on to the tutorial and
 * TutorialEnd unlocks pausing. The topping buttons compare the current candy's id with the topping
 * pressed, calling AvancarEsteira on a match and GameOver otherwise. Pausing sets Time.timeScale
 * to 0, and ClickedContinue or Restart set it back to 1.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public partial class MinigameBrigadeiro : MonoBehaviour, IMinigame, IScreen
{
	public int minigameId;
	public List<Dialogue.SpeechPerson> dialogue;
	public Transform doce;
	public Transform esteira;
	public UILabel labelScore;
	public UILabel labelGoal;
	public UIProgressBar timeBar;
	
	private int positionSpawnDoce;
	private int indiceDoceAtual;
	/// <summary>
	/// Horizontal gap between spawned candies, so Load places the first three at x 0, 330 and 660.
	/// </summary>
	private int distanceBrigadeiro = 330;
	private List<Doce> doces = new List<Doce>();
	/// <summary>
	/// Parallel to doces: entry i is the id of candy i, 0 for the brigadeiro sprite and 1 for
	/// beijinho.
	/// </summary>
	private List<int> intDoces = new List<int>();
	
	private bool fimDeJogoBrigadeiro = false;
	private Doce doceAtual;
	private int idDoceAtual;
	private int posicaoEsteira;
	
	private int score;
	private int highscore;
	public Material materialGranulado;
	public Material materialCoco;
	private int goal = 50;
	
	private bool initialized;
	private int indexRecycle;
	
	private float startTimeToPut = 1.0f;
    private float currentTimeToPut;
    private float decreaseFrequency = 4.0f;
    private float decreaseTime;
    private float startDecreaseTime = 0.085f;
    private float decreaseAmount = 0.015f;
    private float minimumTime = 0.5f;
	
	/// <summary>
	/// False until the tutorial ends and again after Hide, so ButtonPause does nothing outside
	/// play.
	/// </summary>
	private bool canPause;
	
	void Initialize()
	{
		// The initialized guard makes the highscore read and the pool of 20 Doce instances happen
		// once per component, not on every Show.
		if(!initialized)
		{

			initialized = true;
			
			highscore = PlayerPrefs.GetInt("HighscoreBrigadeiro");
			labelGoal.text = goal.ToString();
			doce.CreatePool(20);
		}
	}
	
	// Chamado pelo menu
	public void Show()
	{
		labelScore.text = "0";
		gameObject.SetActive(true);

		Initialize();

		Load();
		
		// A player whose saved highscore already reaches goal skips the dialogue and sees the
		// tutorial sooner.
		if(AlreadyCompleted())
			Invoke("ShowTutorial", 0.8f);
		else
			Invoke("ShowDialogue", 2.5f);
		
		ScreenManager.Instance.googleAnalytics.LogScreen("Brigadeiro");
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
		canPause = true;
	}
	
	public void ClickedContinue()
	{
		Time.timeScale = 1f;
	}
	
	public void ClickedBackToMenu()
	{
		DOTween.Kill("TimeBar", false);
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
		Time.timeScale = 1f;
	}
	
	void Load()
	{
		// Tweens are killed without completing, so they stop where they are instead of jumping to
		// their end values.
		DOTween.Kill("TimeBar", false);
		DOTween.Kill("Esteira", false);
		currentTimeToPut = startTimeToPut; 
		// Only entries from indexRecycle on are recycled here; the list is then replaced, so
		// earlier entries are not touched again.
		for(int i = indexRecycle; i < doces.Count; i++)
		{
			doces[i].cachedTransform.Recycle();
		}
		indexRecycle = 0;
		timeBar.value = 1f;
		doces = new List<Doce>();
		intDoces = new List<int>();
		fimDeJogoBrigadeiro = false;
		labelScore.text = "0";
		esteira.SetLocalPositionX(0);
		indiceDoceAtual = 0;
		positionSpawnDoce = 0;
		posicaoEsteira = 0;
		
		score = 0;
		
		for(int i = 0; i < 3; i++)
		{
			Doce d = doce.Spawn(esteira).GetComponent<Doce>();
			d.cachedTransform.localScale = Vector3.one;
			d.cachedTransform.localPosition = new Vector2(positionSpawnDoce, -90f);
			d.cachedTransform.localEulerAngles = Vector3.zero;
			d.spriteConfeito.enabled = false;
			// Random.Range with int bounds excludes the upper one, so idDoce is 0 or 1.
			int idDoce = Random.Range(0, 2);
			if(idDoce == 0)
			{
				d.sprite.spriteName = "brigadeiro";
			}
			else
			{	
				d.sprite.spriteName = "beijinho";
			}
			doces.Add(d);
			intDoces.Add(idDoce);
			positionSpawnDoce += distanceBrigadeiro;
		}
		
		doceAtual = doces[0];
		idDoceAtual = intDoces[0];
	}
	
	bool AlreadyCompleted()
	{
		return highscore >= goal;
	}
	
	public void ButtonCoco()
	{

		// Once fimDeJogoBrigadeiro is set, taps are ignored; otherwise the topping is shown and
		// its particles played before the match is checked.
		if(!fimDeJogoBrigadeiro)
        {
	        SoundManager.PlaySFX("confeito");
	        doceAtual.spriteConfeito.spriteName = "coco-ralado";
			doceAtual.spriteConfeito.enabled = true;
			doceAtual.particleRenderer.material = materialCoco;
			doceAtual.particle.Play();
			// Coco matches only id 1; on a brigadeiro (id 0) this branch goes to GameOver.
			if(idDoceAtual == 1)
			{	
				AvancarEsteira();
			}
			else
			{	
				GameOver();
			}
		}
	}
	
	public void ButtonGranulado()
	{	
		
		if(!fimDeJogoBrigadeiro)
        {
	        SoundManager.PlaySFX("confeito");
	        
			doceAtual.spriteConfeito.spriteName = "granulado";
			doceAtual.spriteConfeito.enabled = true;
			doceAtual.particleRenderer.material = materialGranulado;
			doceAtual.particle.Play();
			// Granulado matches only id 0, the brigadeiro.
			if(idDoceAtual == 0)
			{	
				AvancarEsteira();
			}
			else
			{
				GameOver();
			}
		}
	}
	
	public void ButtonPause()
	{
        if(!ScreenManager.Instance.Animating && canPause)
        {
            // A timeScale of 0 freezes scaled time, so tweens and Invoke timers wait until
            // ClickedContinue or Restart restores it.
            Time.timeScale = 0f;
            ScreenManager.Instance.ShowUpon(ScreenManager.Instance.screenPause);
        }
	}
	
	int Score
	{
		get { return score; }
	}
	
	public void UpdateLanguage()
	{
	}
}
