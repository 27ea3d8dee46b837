/*
 * Logs in to and out of Facebook through the SDK's FB class, asking for profile and email read
 * permissions; a login while logged in does nothing, and the callback only logs the outcome.
 */
using System.Collections.Generic;
using UnityEngine;

using Facebook.Unity;

public class faceBookManager : MonoBehaviour {

	public void LogIn()
	{
		if (FB.IsLoggedIn == false)
		{
			FB.LogInWithReadPermissions(new List<string>() { "public_profile", "email" }, AuthCallback);
		}
	}

	public void LogOut()
	{
		if (FB.IsLoggedIn)
		{
			FB.LogOut();
		}
		Debug.Log("Logged out of Facebook.");
	}

	private void AuthCallback(ILoginResult result)
	{
		if (FB.IsLoggedIn)
		{
			Debug.Log("Logged in to Facebook.");
		}
		else if (result.Cancelled)
		{
			Debug.Log("Facebook login was cancelled.");
		}
		else
		{
			Debug.Log("Facebook login failed: " + result.Error);
		}
	}
}
