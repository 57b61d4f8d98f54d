using DG.Tweening;
using UnityEngine;

public partial class Dialogue
{
	/// <summary>
	/// Brings the speaker in from the side, then opens the balloon.
	/// </summary>
	void OpenSpeechBalloon(SpeechPerson person)
	{
		(person == SpeechPerson.Chef ? chef : player).DOLocalMoveX(0f, 0.3f);
		(person == SpeechPerson.Chef ? speechBalloonChef : speechBalloonPlayer).DOScale(Vector3.one, 0.3f).SetDelay(0.2f).SetId("Balloon" + person);
	}

	/// <summary>
	/// Back to the off-screen state that Start sets; an opening still pending is cancelled.
	/// </summary>
	void CloseSpeechBalloon(SpeechPerson person)
	{
		DOTween.Kill("Balloon" + person);
		(person == SpeechPerson.Chef ? speechBalloonChef : speechBalloonPlayer).DOScale(new Vector3(0f, 0.3f, 1f), 0.2f);
		(person == SpeechPerson.Chef ? chef : player).DOLocalMoveX(person == SpeechPerson.Chef ? 300f : -300f, 0.3f);
	}
}
