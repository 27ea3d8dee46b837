/*
 * Hides the floating ad when a button calls CloseFloatingAd.
 */
using UnityEngine;

public class AdMgr : MonoBehaviour {

	public GameObject floatingAd;

	public void CloseFloatingAd()
	{
		floatingAd.SetActive(false);
	}
}
