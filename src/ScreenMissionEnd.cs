using UnityEngine;

/// <summary>
/// What the mission complete and mission fail screens share: Retry restarts the minigame, Map
/// (and the back key) leaves it for the map.
/// </summary>
public class ScreenMissionEnd : MonoBehaviour, IScreen
{
	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void Back()
	{
		ButtonMap();
	}

	public void ButtonRetry()
	{
		ScreenManager.Instance.Hide(this);
		ScreenManager.Instance.currentMinigame.Restart();
	}

	public void ButtonMap()
	{
		ScreenManager.Instance.screenMap.ShowFromMinigame(this);
	}
}
