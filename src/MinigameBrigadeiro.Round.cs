/*
 * Drives the candy conveyor. Each AvancarEsteira scores a point and shifts the belt by one candy.
 * It adds a candy at the far end, recycles the one that has passed, and restarts a shrinking time
 * bar whose completion calls GameOver. GameOver stops both tweens, stores any new record and opens
 * the complete or fail screen, depending on the goal.
 */
using UnityEngine;
using DG.Tweening;

public partial class MinigameBrigadeiro
{
	void AvancarEsteira()
	{
		score++;
		labelScore.text = score.ToString();

		// The belt moves left by one candy spacing, so the next candy sits where the current one
		// was.
		posicaoEsteira -= distanceBrigadeiro;
		esteira.DOLocalMoveX(posicaoEsteira, 0.2f).SetId("Esteira");
		indiceDoceAtual++;
		doceAtual = doces[indiceDoceAtual];
		idDoceAtual = intDoces[indiceDoceAtual];

		// A new candy joins the end of the belt, as Load places them.
		Doce d = doce.Spawn(esteira).GetComponent<Doce>();
		d.cachedTransform.localScale = Vector3.one;
		d.cachedTransform.localPosition = new Vector2(positionSpawnDoce, -90f);
		d.cachedTransform.localEulerAngles = Vector3.zero;
		d.spriteConfeito.enabled = false;
		int idDoce = Random.Range(0, 2);
		d.sprite.spriteName = (idDoce == 0) ? "brigadeiro" : "beijinho";
		doces.Add(d);
		intDoces.Add(idDoce);
		positionSpawnDoce += distanceBrigadeiro;

		// The candy two places behind the current one has left the belt.
		if(indiceDoceAtual > 1)
		{
			doces[indexRecycle].cachedTransform.Recycle();
			indexRecycle++;
		}

		// Every decreaseFrequency points the time to put shrinks, each time by decreaseAmount more.
		if(score % decreaseFrequency == 0)
		{
			// The cut grows linearly with each milestone. With startDecreaseTime 0.1,
			// decreaseAmount 0.05 and decreaseFrequency 5, it cuts 0.1 at score 5, 0.15 at score
			// 10 and 0.2 at score 15, never going below minimumTime.
			decreaseTime = startDecreaseTime + decreaseAmount * (score / decreaseFrequency - 1);
			currentTimeToPut -= decreaseTime;
			if(currentTimeToPut < minimumTime)
				currentTimeToPut = minimumTime;
		}

		// Killing without completing keeps the old bar's OnComplete from calling GameOver.
		DOTween.Kill("TimeBar", false);
		timeBar.value = 1f;
		DOTween.To(() => timeBar.value, v => timeBar.value = v, 0f, currentTimeToPut).SetId("TimeBar").OnComplete(GameOver);
	}

	void GameOver()
	{
		fimDeJogoBrigadeiro = true;
		DOTween.Kill("Esteira", false);
		DOTween.Kill("TimeBar", false);

		bool alreadyCompleted = AlreadyCompleted();
		bool newHighscore = false;
		if(score > highscore)
		{
			newHighscore = true;
			highscore = score;
			// The record is written to PlayerPrefs as soon as it is beaten.
			PlayerPrefs.SetInt("HighscoreBrigadeiro", highscore);
		}

		// Reaching the goal exactly counts as success.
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
