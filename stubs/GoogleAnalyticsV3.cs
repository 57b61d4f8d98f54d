// Stand-in for the analytics plug-in's component: logging a screen prints its name.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void LogScreen(string title)
	{
		Engine.Print("analytics screen " + title);
	}
}
