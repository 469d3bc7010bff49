// Stand-in for the analytics plugin, not the plugin: nothing is sent; LogScreen prints the screen.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public static GoogleAnalyticsV3 instance;

	public GoogleAnalyticsV3()
	{
		instance = this;
	}

	public void LogScreen(string title) { System.Console.WriteLine("analytics: screen " + title); }
}
