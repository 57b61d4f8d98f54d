using DG.Tweening;
using UnityEngine;

public partial class MinigameTucunare
{
	/// <summary>
	/// The hook's starting height, the top it is reeled back to.
	/// </summary>
	private float hookTop;

	void Initialize() {
		if(!initialized) {
			initialized = true;
			highscore = PlayerPrefs.GetInt("HighscoreTucunare");
			labelGoal.text = goal.ToString();
			hookTop = hook.localPosition.y;
			for(int i = 0; i < fishes.Length; i++) {
				fishes[i].CreatePool(4);
			}
		}
	}

	void Load() {
		CancelInvoke("SpawnFish");
		CancelInvoke("SpawnTucunare");
		CancelInvoke("FishEscape");
		SoundManager.StopSFXObject(audioTimer);
		SoundManager.StopSFXObject(audioFishingRod);

		score = 0;
		labelScore.text = "0";
		gameOver = false;
		timeRemaining = timeTotal;
		labelTime.text = timeRemaining.ToString();
		spriteClock.fillAmount = 1f;

		temPeixeFisgado = false;
		fishEscaping = false;
		fishHooked = null;
		valueLineBreak = 0f;
		spriteRodLine.color = Color.white;
		hook.SetLocalPositionY(hookTop);

		for(int i = 0; i < fishes.Length; i++) {
			fishes[i].RecycleAll();
		}
	}

	/// <summary>
	/// Fishes of the other kinds are fishes[1..]; the tucunaré is fishes[0].
	/// </summary>
	void SpawnFish() {
		Spawn(Random.Range(1, fishes.Length));
		Invoke("SpawnFish", Random.Range(intervalFish[0], intervalFish[1]));
	}

	void SpawnTucunare() {
		Spawn(0);
		Invoke("SpawnTucunare", Random.Range(intervalTucunare[0], intervalTucunare[1]));
	}

	/// <summary>
	/// Named "Fish N" (N its kind), since TriggerRodHook only hooks names that start with 'F'.
	/// </summary>
	void Spawn(int index) {
		Transform fish = fishes[index].Spawn(fishesParent, new Vector3(-1100f, Random.Range(rangeSpawnY[0], rangeSpawnY[1])));
		fish.name = "Fish " + index;
		fish.localScale = Vector3.one;
		fish.GetComponent<Fish>().Move(Random.Range(speedFish[0], speedFish[1]));
	}

	void DecrementTime() {
		timeRemaining--;
		labelTime.text = timeRemaining.ToString();
		spriteClock.fillAmount = (float)timeRemaining / timeTotal;
		if(timeRemaining <= 0) {
			TimeUp();
		}
	}

	/// <summary>
	/// Holding lowers the hook and letting go raises it; with a fish on it the hook sinks fast and
	/// rises slowly, and holding against the fish strains the line.
	/// </summary>
	void Update() {
		if(!playing || gameOver) {
			return;
		}
		holding = Input.GetMouseButton(0);
		movePosition = holding ? -1 : 1;
		int speed = temPeixeFisgado ? (holding ? speedHookDownFast : speedHookUpSlow) : (holding ? speedHookDown : speedHookUp);
		float frames = Time.deltaTime * 60f;
		hook.SetLocalPositionY(Mathf.Clamp(hook.localPosition.y + movePosition * speed * frames, rangeSpawnY[0], hookTop));

		float strain = temPeixeFisgado && holding ? increaseLineBreak : -decreaseLineBreak;
		valueLineBreak = Mathf.Clamp01(valueLineBreak + strain * frames);
		spriteRodLine.color = new Color(1f, 1f - valueLineBreak, 1f - valueLineBreak);

		if(valueLineBreak >= 1f) {
			FishEscape();
		} else if(temPeixeFisgado && hook.localPosition.y >= hookTop) {
			ReelIn();
		}
	}

	public void HookedFish(Transform fish) {
		if(!playing || gameOver || temPeixeFisgado) {
			return;
		}
		temPeixeFisgado = true;
		fishHooked = fish;
		fish.GetComponent<Fish>().Move(0f);
		fish.parent = fishPositionHook;
		fish.localPosition = Vector3.zero;
		audioFishingRod = SoundManager.PlaySFX("fishing-rod", true);

		fishEscaping = Random.Range(0, 100) < probabilityFishEscape;
		if(fishEscaping) {
			Invoke("FishEscape", Random.Range(intervalEndEscape[0], intervalEndEscape[1]));
		}
	}

	/// <summary>
	/// The fish gets off the hook and swims away.
	/// </summary>
	void FishEscape() {
		CancelInvoke("FishEscape");
		SoundManager.StopSFXObject(audioFishingRod);
		fishHooked.parent = fishesParent;
		fishHooked.GetComponent<Fish>().Move(speedFish[1]);
		fishHooked = null;
		temPeixeFisgado = false;
		fishEscaping = false;
	}

	void ReelIn() {
		CancelInvoke("FishEscape");
		SoundManager.StopSFXObject(audioFishingRod);
		bool tucunare = fishHooked.name == "Fish 0";
		int points = tucunare ? qtyPointsTucunare : qtyPointsOther;
		SoundManager.PlaySFX(tucunare ? "point" : "error");

		score += points;
		labelScore.text = score.ToString();
		labelPoints.text = (points > 0 ? "+" : "") + points;
		labelPoints.color = tucunare ? colorCorrect : colorWrong;
		labelPoints.DOFade(0f, 1f);

		RecycleFish();
		temPeixeFisgado = false;
		fishEscaping = false;
	}
}
