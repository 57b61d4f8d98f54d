using DG.Tweening;
using UnityEngine;
using System.Collections.Generic;

public partial class Dialogue : MonoBehaviour {

	public GameObject content;
	public UIAtlas[] atlases;
	public UILabel labelTextPlayer, labelTextChef;
	public UISprite spriteBlackMask;
	private UILabel currentLabel;
	public Transform player, chef, speechBalloonPlayer, speechBalloonChef;
	/// <summary>
	/// Speaker of each line, in order; textos holds that line's text at the same index.
	/// </summary>
	private List<SpeechPerson> dialogue;
	private string[] textos;
	/// <summary>
	/// Index of the line being shown; it is -1 before the first line starts.
	/// </summary>
	private int indiceTextos;
	private string textoAtual;
	private bool addingChar;
	private int indexChar;
	public float currentTime;
	private float timeNextChar;
	public enum SpeechPerson {
		Player,
		Chef
	}
	/// <summary>
	/// Seconds between typed characters; delayPontuacao replaces it after '.', '!' or '?'.
	/// </summary>
	private float delay = 0.01f;
	private float delayPontuacao = 0.3f;
	private int maxCharacterPerLine = 15;
	
	private static Dialogue instance;
	public UISprite spriteChef;
	/// <summary>
	/// Set once DialogueEnd has run, so a later call from ButtonSkipAll or Skip does nothing.
	/// </summary>
	private bool finished;
	
	List<string> textLines;
	int characterCont;
	
	public static Dialogue Instance {
		get {
			if(instance == null) {
				instance = GameObject.FindObjectOfType(typeof(Dialogue)) as Dialogue;
			}
			return instance;
		}
	}
	
	void Awake () {
		instance = this;
	}
	
	// Use this for initialization
	void Start () {
		spriteBlackMask.alpha = 0f;
		labelTextChef.text = string.Empty;
		labelTextPlayer.text = string.Empty;
		
		// Balloons start squashed to zero width, and both characters wait offscreen at x = 300 and
		// x = -300.
		speechBalloonChef.localScale = new Vector3(0f, 0.3f, 1f);
		chef.SetLocalPositionX(300f);

		speechBalloonPlayer.localScale = new Vector3(0f, 0.3f, 1f);
		player.SetLocalPositionX(-300f);
	}
	
	/// <summary>
	/// Show can run again for each minigame, so it repeats Start's reset before loading the new
	/// lines.
	/// </summary>
	public void Show(int minigameId, List<SpeechPerson> dialogueList) {
		finished = false;
		// Minigame ids count from 1, so id 1 takes atlases[0] for the chef's sprite.
		spriteChef.atlas = atlases[minigameId - 1];
		spriteChef.spriteName = "Chef";
		spriteChef.MakePixelPerfect();
		content.SetActive(true);
		spriteBlackMask.DOFade(1f, 1f);
		dialogue = dialogueList;
		
		textos = new string[dialogue.Count];
		
		labelTextChef.text = string.Empty;
		labelTextPlayer.text = string.Empty;
		
		speechBalloonChef.localScale = new Vector3(0f, 0.3f, 1f);
		chef.SetLocalPositionX(300f);

		speechBalloonPlayer.localScale = new Vector3(0f, 0.3f, 1f);
		player.SetLocalPositionX(-300f);
		
		for(int i = 0; i < dialogue.Count; i++) {
			textos[i] = Localization.Get("Dlg" + minigameId + "-" + dialogue[i].ToString() + i);
		}
		indiceTextos = -1;
		
		// The first balloon is opened here because ProximoDialogo switches balloons only between
		// two consecutive lines.
		if(dialogue[0] == SpeechPerson.Player) {
			currentLabel = labelTextPlayer;
		} else {
			currentLabel = labelTextChef;
		}
		OpenSpeechBalloon(dialogue[0]);
		ProximoDialogo();
	}

	void Skip() {
		// While a line is still typing, a press shows the whole line at once, and clearing
		// addingChar stops Update.
		if(addingChar) {
			addingChar = false;
			currentLabel.text = textoAtual;
		} else if(indiceTextos < textos.Length - 1) {
			ProximoDialogo();
		} else {
			DialogueEnd();
		}
	}
	
	void DialogueEnd() {
		if(!finished) {
			finished = true;
			spriteBlackMask.DOFade(0f, 0.7f);
			// Closes the balloon of whoever spoke the line that was showing.
			if(dialogue[indiceTextos] == SpeechPerson.Player) {
				CloseSpeechBalloon(SpeechPerson.Player);
			} else {
				CloseSpeechBalloon(SpeechPerson.Chef);
			}
			ScreenManager.Instance.currentMinigame.DialogueEnd();
			// Content stays on for a second, so the 0.7 second mask fade can finish first.
			Invoke ("DisableDialogue", 1f);
		}
	}

	void DisableDialogue () {
		content.SetActive(false);
	}
	
	void ProximoDialogo() {
		indiceTextos++;
		
		if(indiceTextos > 0) {
			if(dialogue[indiceTextos - 1] != dialogue[indiceTextos]) {
				if(dialogue[indiceTextos] == SpeechPerson.Player) {
					currentLabel = labelTextPlayer;
				} else {
					currentLabel = labelTextChef;
				}
				if(dialogue[indiceTextos - 1] == SpeechPerson.Player) {
					CloseSpeechBalloon(SpeechPerson.Player);
					OpenSpeechBalloon(SpeechPerson.Chef);
				} else {
					CloseSpeechBalloon(SpeechPerson.Chef);
					OpenSpeechBalloon(SpeechPerson.Player);
				}
			}
		}

		textoAtual = textos[indiceTextos];
		currentLabel.text = string.Empty;
		
		// The first character of each line appears 0.6 seconds after the line starts.
		timeNextChar = Time.time + 0.6f;
		indexChar = 0;
		
		currentTime = 0f;
		addingChar = true;
	}
	
	void Update() {
		if(addingChar) {
			if(Time.time >= timeNextChar) {

				string s = textoAtual[indexChar].ToString();
				int k = 0;
				// A '[' starts a chunk that is added in one step: four characters if '/' follows
				// it, otherwise three.
				if(s == "[") {
					if(textoAtual[indexChar + 1] == '/') {
						k = 4;
					} else {
						k = 3;
					}
				}
				if(k == 0) {
					currentLabel.text += s;
				} else {
					currentLabel.text += textoAtual.Substring(indexChar, k);
				}

				// After a sentence end, the next character waits delayPontuacao, 0.3 seconds,
				// instead of 0.01.
				if(s == "." || s == "!" || s == "?") {
					timeNextChar = Time.time + delayPontuacao;
				} else {
					timeNextChar = Time.time + delay;
				}
				
				// Typing ends once this step has written the last character, a closing tag included.
				if(indexChar + (k == 0 ? 1 : k) >= textoAtual.Length) {
					addingChar = false;
				} else if (k == 0) {
					indexChar++;
				} else {
					indexChar += k;
				}
			}
		}
	}
	
	public void ButtonSkip() {
		Skip();
	}
	
	public void ButtonSkipAll() {
		// Clearing addingChar stops Update from typing any further into the label.
		addingChar = false;
		DialogueEnd();
	}
	

}
