public partial class Dialogue
{
	void OpenSpeechBalloon(SpeechPerson person)
	{
	}

	void CloseSpeechBalloon(SpeechPerson person)
	{
	}
}
