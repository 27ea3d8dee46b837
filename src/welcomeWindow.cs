/*
 * Shows the welcome panel and hides it welcomeSeconds later through Invoke.
 */
using UnityEngine;

public class welcomeWindow : MonoBehaviour {

	public GameObject welcomePanel;
	public float welcomeSeconds = 3.0f;

	public void startWelcomeTimer()
	{
		welcomePanel.SetActive(true);
		Invoke("closeWelcomeWindow", welcomeSeconds);
	}

	void closeWelcomeWindow()
	{
		welcomePanel.SetActive(false);
	}
}
