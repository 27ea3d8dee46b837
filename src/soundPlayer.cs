/*
 * Plays short sound effects as one-shot clips at the main camera's position, each at its own fixed
 * volume. The count sounds one, two and three play only once until playAgain rearms their flags.
 * The other methods play every time they are called. randomWinSounds and randomLostSounds each
 * pick one of two voice clips at random.
 */
using UnityEngine;

public class soundPlayer : MonoBehaviour 
{
	
	public AudioClip one;
	public AudioClip two;
	public AudioClip three;
	public AudioClip click;
	public AudioClip sent;
	public AudioClip received;
	public AudioClip timeup;
	public AudioClip makeThrow;
	public AudioClip taDa;
	public AudioClip sadTrombone;

	public AudioClip coinPay;
	public AudioClip coinSpill;
	public AudioClip warHorn;

	public AudioClip ok;
	public AudioClip ooh;
	public AudioClip tryAgain;
	public AudioClip YouAreOnYourWay;
	public AudioClip whoosh;

	/// <summary>
	/// Set to false after each count sound plays, so repeated calls stay silent until playAgain.
	/// </summary>
	public bool playOneB   = true;
	public bool playTwoB   = true;
	public bool playThreeB = true;

	public void playOne()
	{
		if (playOneB) 
		{
			// PlayClipAtPoint creates a temporary audio source that removes itself when the clip
			// ends. Camera.main must exist or this call throws.
			AudioSource.PlayClipAtPoint (one, Camera.main.transform.position, 0.85f);
			playOneB = false;
		}
	}

	public void playTwo()
	{
		if (playTwoB) 
		{
			AudioSource.PlayClipAtPoint (two, Camera.main.transform.position, 0.85f);
			playTwoB = false;
		}
	}

	public void playThree()
	{
		if (playThreeB) 
		{
			AudioSource.PlayClipAtPoint (three, Camera.main.transform.position, 0.85f);
			playThreeB = false;
		}
	}

	public void playClick()
	{
		AudioSource.PlayClipAtPoint (click, Camera.main.transform.position, 0.95f);
	}

	public void playSent()
	{
		AudioSource.PlayClipAtPoint (sent, Camera.main.transform.position, 0.6f);
	}

	public void playTimeUp()
	{
		AudioSource.PlayClipAtPoint (timeup, Camera.main.transform.position, 0.95f);
	}

	public void playMakeThrow()
	{
		AudioSource.PlayClipAtPoint (makeThrow, Camera.main.transform.position, 0.95f);
	}

	public void playTaDa()
	{
		AudioSource.PlayClipAtPoint (taDa, Camera.main.transform.position, 0.65f);
	}

	public void playCoinLoss()
	{
		AudioSource.PlayClipAtPoint (coinPay, Camera.main.transform.position, 1.0f);
	}

	public void playCoinShower()
	{
		AudioSource.PlayClipAtPoint (coinSpill, Camera.main.transform.position, 0.9f);
	}

	public void playSadTrombone()
	{
		AudioSource.PlayClipAtPoint (sadTrombone, Camera.main.transform.position, 0.85f);
	}

	public void playMessageReceived()
	{
		AudioSource.PlayClipAtPoint (received, Camera.main.transform.position, 0.45f);
	}
		
	public void playWarHorn()
	{
		AudioSource.PlayClipAtPoint (warHorn, Camera.main.transform.position, 0.95f);
	}

	/// <summary>
	/// Private, so only the random pickers in this class reach it.
	/// </summary>
	void playOk()
	{
		AudioSource.PlayClipAtPoint (ok, Camera.main.transform.position, 1f);
	}

	void playOhh()
	{
		AudioSource.PlayClipAtPoint (ooh, Camera.main.transform.position, 1f);
	}

	void playYouAreOnYourWay()
	{
		AudioSource.PlayClipAtPoint (YouAreOnYourWay, Camera.main.transform.position, 0.85f);
	}

	void playTryAgain()
	{
		AudioSource.PlayClipAtPoint (tryAgain, Camera.main.transform.position, 0.85f);
	}

	public void playWhoosh()
	{
		AudioSource.PlayClipAtPoint (whoosh, Camera.main.transform.position, 0.65f);
	}

	public void randomWinSounds()
	{
		// With integer bounds the upper one is excluded, so ran is 1 or 2, choosing ok or
		// YouAreOnYourWay with equal odds.
		int ran =  Random.Range (1, 3);

		switch (ran) 
		{
		case 1:
			playOk ();
			break;

		case 2:
			playYouAreOnYourWay ();
			break;

		default:
			playYouAreOnYourWay ();
			break;
		}
	}

	public void randomLostSounds()
	{
		// As above, ran is 1 or 2, choosing tryAgain or ooh.
		int ran =  Random.Range (1, 3);

		switch (ran) 
		{
		case 1:
			playTryAgain ();
			break;

		case 2:
			playOhh ();
			break;

		default:
			playTryAgain ();
			break;
		}
	}

	/// <summary>
	/// Rearms all three count sounds at once, so call it before each new countdown.
	/// </summary>
	public void playAgain()
	{
		playOneB   = true;
		playTwoB   = true;
		playThreeB = true;
	}

}
