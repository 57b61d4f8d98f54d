/*
 * Shared yes/no popup, reached through the static Instance. ShowPopupYesNo stores a target and a
 * method name and stacks the popup. Yes sends that message, while No and the back key close it
 * without sending anything.
 */
using UnityEngine;

public class ScreenPopup : MonoBehaviour, IScreen
{
	public static ScreenPopup Instance;
	public GameObject content;
	public UILabel labelTitle, labelMessage;
	private GameObject target;
	private string methodName;

	void Awake()
	{
		// Whichever popup wakes last becomes Instance.
		Instance = this;
	}

	/// <summary>
	/// Shows the two localized texts over the current screen; Yes sends methodName to target.
	/// </summary>
	public void ShowPopupYesNo(GameObject target, string titleKey, string messageKey, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
		labelTitle.text = Localization.Get(titleKey);
		labelMessage.text = Localization.Get(messageKey);
		ScreenManager.Instance.ShowUpon(this);
	}

	public void Show()
	{
		content.SetActive(true);
	}

	public void Hide()
	{
		content.SetActive(false);
	}

	public void Back()
	{
		ButtonNo();
	}

	public void ButtonYes()
	{
		// The popup closes before the message is sent, so the called method runs with it already
		// off the stack.
		ScreenManager.Instance.Hide(this);
		target.SendMessage(methodName);
	}

	public void ButtonNo()
	{
		ScreenManager.Instance.Hide(this);
	}
}
