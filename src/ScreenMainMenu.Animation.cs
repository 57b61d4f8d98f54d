public partial class ScreenMainMenu
{
	void AnimateOpen()
	{
	}

	void AnimateHide()
	{
	}
}
