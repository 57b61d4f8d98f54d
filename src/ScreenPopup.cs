using UnityEngine;

public class ScreenPopup : MonoBehaviour
{
	public static ScreenPopup Instance;

	void Awake()
	{
		Instance = this;
	}

	public void ShowPopupYesNo(GameObject target, string titleKey, string messageKey, string methodName)
	{
	}
}
