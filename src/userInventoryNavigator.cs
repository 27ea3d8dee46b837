/*
 * Switches between the tattoo and bracelet windows, showing one and hiding the other, and colors
 * the matching tab button as active.
 */
using UnityEngine;
using UnityEngine.UI;

public class userInventoryNavigator : MonoBehaviour 
{

	public GameObject button_tattoos;
	public GameObject button_bracelets;

	public GameObject window_tattoos;
	public GameObject window_bracelets;

	public Color32 activeColor;
	public Color32 inactiveColor;

	public void openMainTab_tattoos()
	{
		window_tattoos.SetActive (true);
		window_bracelets.SetActive (false);

		// Both buttons need an Image component. The open tab takes activeColor and the other takes
		// inactiveColor.
		button_tattoos.GetComponent<Image> ().color = activeColor;
		button_bracelets.GetComponent<Image> ().color = inactiveColor;
	}

	public void openMainTab_bracelets()
	{
		window_tattoos.SetActive (false);
		window_bracelets.SetActive (true);

		button_tattoos.GetComponent<Image> ().color = inactiveColor;
		button_bracelets.GetComponent<Image> ().color = activeColor;
	}
}
