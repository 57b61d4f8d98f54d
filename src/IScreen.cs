/// <summary>
/// A screen that ScreenManager opens, stacks and closes; Back answers Escape (the phone's back key).
/// </summary>
public interface IScreen
{
	void Show();
	void Hide();
	void Back();
}
