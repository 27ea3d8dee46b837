/*
 * Runs a single-player, rock-paper-scissors-style match against a random opponent. A pick method
 * records the player's choice, draws the computer's, and winComputer turns the pair into a result
 * and a message. win then applies that result to the scores and labels, and roundCounter schedules
 * either the next round or gameOver after two seconds. Two round wins end a match and add to the
 * match tallies, which only stopGame clears.
 */
using UnityEngine;
using UnityEngine.UI;

public class solo : MonoBehaviour 
{
	/// <summary>
	/// Choice codes run from 1 to 3 for both sides. The start value 0 matches no case in
	/// winComputer, so result is left unchanged.
	/// </summary>
	public int human = 0;
	public int humanScore = 0;
	public int roundsWonHuman;

	public int aI = 0;
	public int aIScore = 0;
	public int roundsWonAI;

	/// <summary>
	/// Only displayed. Each tie raises it by one, and resetValues restores it from maxRoundsCached.
	/// </summary>
	public int maxRounds = 3;

	/// <summary>
	/// Outcome of the last throw, read by win: 1 means the player wins, 0 a tie, -1 the computer
	/// wins.
	/// </summary>
	public int result = 0;
	public int rounds = 0;

	public Text humanScoreText;
	public Text aIScoreText;
	public Text roundsText;
	public Text maxRoundsText;

	public Text roundsWonHumanText;
	public Text roundsWonAiText;

	public CanvasGroup playButtons;

	public Text statusText;
	public Text statusText2;

	public GameObject resultsWindwo;

	public GameObject canvasUI;

	int maxRoundsCached;

	string message;

	languageLoader langLoader;

	GameObject coinShower;

	void Start()
	{
		// Cached so the per-tie increments to maxRounds can be undone on reset.
		maxRoundsCached = maxRounds;

		maxRoundsText.text = maxRounds.ToString();

		// languageLoader and soundPlayer on this object, and buttonsManager on canvasUI, must
		// exist, because later calls use them directly.
		langLoader = this.GetComponent<languageLoader> ();

		coinShower = GameObject.Find ("Coin Shower");
	}

	/// <summary>
	/// Each choice beats exactly one other: 1 beats 3, 2 beats 1, 3 beats 2. Each of the nine pairs
	/// sends its own index to buttonsManager. A win and its mirrored loss share one message; for
	/// example, 2 vs 1 and 1 vs 2 both use throw5.
	/// </summary>
	void winComputer()
	{
		if (human == 1 && aI == 1) 
		{
			result = 0;
			canvasUI.GetComponent<buttonsManager> ().oneTwoThreThrowSolo (1);
			message = langLoader.lc.name[0].throw1;
		} 
		else if(human == 2 && aI == 2)
		{
			result = 0;
			canvasUI.GetComponent<buttonsManager> ().oneTwoThreThrowSolo (2);
			message = langLoader.lc.name[0].throw2;
		}
		else if(human == 3 && aI == 3)
		{
			result = 0;
			canvasUI.GetComponent<buttonsManager> ().oneTwoThreThrowSolo (3);
			message = langLoader.lc.name[0].throw3;
		}
		else if(human == 1 && aI == 3)
		{
			result = 1;
			canvasUI.GetComponent<buttonsManager> ().oneTwoThreThrowSolo (4);
			message = langLoader.lc.name[0].throw4;
		}
		else if(human == 2 && aI == 1)
		{
			result = 1;
			canvasUI.GetComponent<buttonsManager> ().oneTwoThreThrowSolo (5);
			message = langLoader.lc.name[0].throw5;
		}
		else if(human == 3 && aI == 2)
		{
			result = 1;
			canvasUI.GetComponent<buttonsManager> ().oneTwoThreThrowSolo (6);
			message = langLoader.lc.name[0].throw6;
		}
		else if(human == 1 && aI == 2)
		{
			result = -1;
			canvasUI.GetComponent<buttonsManager> ().oneTwoThreThrowSolo (7);
			message = langLoader.lc.name[0].throw5;
		}
		else if(human == 2 && aI == 3)
		{
			result = -1;
			canvasUI.GetComponent<buttonsManager> ().oneTwoThreThrowSolo (8);
			message = langLoader.lc.name[0].throw6;
		}
		else if(human == 3 && aI == 1)
		{
			result = -1;
			canvasUI.GetComponent<buttonsManager> ().oneTwoThreThrowSolo (9);
			message = langLoader.lc.name[0].throw4;
		}
	}


	public void pick0()
	{
		// The buttons stay locked until roundCounter re-enables them or the match ends.
		playButtons.interactable = false;
		human = 1;
		pickComputer ();
		winComputer();
	}
	public void pick1()
	{
		playButtons.interactable = false;
		human = 2;
		pickComputer ();
		winComputer();
	}
	public void pick2()
	{
		playButtons.interactable = false;
		human = 3;
		pickComputer ();
		winComputer();
	}

	public void pickComputer()
	{
		// Integer Random.Range excludes the upper bound, so aI is 1, 2 or 3.
		aI = Random.Range (1, 4);
	}

	/// <summary>
	/// Applies the result stored by the last pick, so calling it twice counts the same throw twice.
	/// </summary>
	public void win()
	{
		if (result == 1) 
		{
			humanScore +=1;
			humanScoreText.text = humanScore.ToString();
			rounds += 1;
			roundsText.text = rounds.ToString();
			statusText2.text = message + "\n" + langLoader.lc.name[0].roundWin; 
			canvasUI.GetComponent<buttonsManager> ().oneTwoThreThrowSoloOff ();
			roundCounter();
			this.GetComponent<soundPlayer> ().randomWinSounds ();
		} 
		else if (result == 0)
		{
			rounds += 1;
			roundsText.text = rounds.ToString();
			// A tie still counts as a round, so the shown total grows by one: with maxRounds 3,
			// one tie shows 4.
			maxRounds += 1;
			maxRoundsText.text = maxRounds.ToString();
			statusText2.text = message + "\n" + langLoader.lc.name[0].roundTie; 
			canvasUI.GetComponent<buttonsManager> ().oneTwoThreThrowSoloOff ();
			roundCounter();
		}
		else
		{
			rounds +=1;
			roundsText.text = rounds.ToString();
			aIScore +=1;
			aIScoreText.text = aIScore.ToString();
			statusText2.text = message + "\nAI " + langLoader.lc.name[0].roundLost; 
			canvasUI.GetComponent<buttonsManager> ().oneTwoThreThrowSoloOff ();
			roundCounter();
			this.GetComponent<soundPlayer> ().randomLostSounds ();
		}
	}

    public void roundCounter()
	{
		// The match ends when either side reaches two round wins, whatever maxRounds is.
		if (humanScore == 2) 
		{
			Invoke ("gameOver", 2f);
		} 
		else if(aIScore == 2)
		{
			Invoke ("gameOver", 2f);
		} 
		else
		{
			Invoke ("playButtonsActive", 2.0f);
		}
	}

	public void playButtonsActive()
	{
		playButtons.interactable = true;
	}

	public void gameOver()
	{
		// Any score that is not a strict player lead counts as a lost match.
		if (humanScore > aIScore) 
		{
			statusText.text = langLoader.lc.name[0].matchWin;
			this.GetComponent<soundPlayer> ().playTaDa ();
			roundsWonHuman += 1;
			roundsWonHumanText.text = roundsWonHuman.ToString ();
			coinShower.GetComponent<coinShower> ().createCoin ();
			this.GetComponent<soundPlayer> ().playCoinShower ();
		} 
		else 
		{
			statusText.text = langLoader.lc.name[0].matchLost;
			this.GetComponent<soundPlayer> ().playSadTrombone ();
			roundsWonAI += 1;
			roundsWonAiText.text = roundsWonAI.ToString ();
		}
			
		resultsWindwo.SetActive (true);
	}

	public void startNewGame()
	{
		resetValues();
	}

	public void stopGame()
	{
		resetValues ();
		// Unlike startNewGame, this also clears the match tallies.
		roundsWonAI = 0;
		roundsWonHuman = 0;
		roundsWonAiText.text = "0";
		roundsWonHumanText.text = "0";
	}

	public void resetValues()
	{
		// Cancels any pending gameOver or playButtonsActive. A reset during the two-second wait
		// therefore neither opens the results window nor re-enables the buttons late.
		CancelInvoke ();
		humanScore = 0;
		humanScoreText.text = humanScore.ToString ();

		aIScore = 0;
		aIScoreText.text = aIScore.ToString ();

		rounds = 0;
		roundsText.text = rounds.ToString ();

		maxRounds = maxRoundsCached;
		maxRoundsText.text = maxRounds.ToString ();

		resultsWindwo.SetActive (false);
		playButtons.interactable = true;

		// The status reverts to the localized round label followed by an exclamation mark.
		statusText2.text = langLoader.lc.name [0].round + "!";
	}
}
