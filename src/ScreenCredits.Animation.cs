public partial class ScreenCredits
{
	void AnimateOpen()
	{
	}

	void AnimateHide()
	{
	}
}
