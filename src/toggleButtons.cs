/*
 * Flips the given panel between active and inactive on every call.
 */
using UnityEngine;

public class toggleButtons : MonoBehaviour 
{
	public void TogglePanel( GameObject panel )
	{
		panel.SetActive( !panel.activeSelf );
	}
}
