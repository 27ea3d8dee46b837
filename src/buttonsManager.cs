/*
 * Runs the solo round's count-in: oneTwoThreThrowSolo plays one, then Invoke chains countTwo,
 * countThree, showSoloThrow and endSoloRound countSeconds apart. With 0.5 seconds, the sounds come
 * at 0, 0.5 and 1.0, the picture at 1.5 and solo.win() at 2.0. oneTwoThreThrowSoloOff hides the
 * same picture, so it relies on soloThrow from the last round. The game controller is found by tag
 * in Start, so a round can only begin after Start.
 */
using UnityEngine;

public class buttonsManager : MonoBehaviour {

	public GameObject multiPlayerButtons;
	public GameObject gameWindow;

	//Child n - 1 is the picture of throw combination n.
	public GameObject soloThrowPictures;
	public float countSeconds = 0.5f;

	int soloThrow;
	GameObject gameManager;

	void Start () {
		gameManager = GameObject.FindWithTag("GameController");
	}

	//Counts one, two, three, shows the throw and then hands the round to solo.win().
	public void oneTwoThreThrowSolo(int combination)
	{
		// combination counts from 1, since child combination - 1 is shown; the scene has nine
		// pictures, so 1 to 9.
		soloThrow = combination;
		gameManager.GetComponent<soundPlayer>().playOne();
		Invoke("countTwo", countSeconds);
	}

	void countTwo()
	{
		gameManager.GetComponent<soundPlayer>().playTwo();
		Invoke("countThree", countSeconds);
	}

	void countThree()
	{
		gameManager.GetComponent<soundPlayer>().playThree();
		Invoke("showSoloThrow", countSeconds);
	}

	void showSoloThrow()
	{
		soloThrowPictures.SetActive(true);
		soloThrowPictures.transform.GetChild(soloThrow - 1).gameObject.SetActive(true);
		Invoke("endSoloRound", countSeconds);
	}

	void endSoloRound()
	{
		gameManager.GetComponent<solo>().win();
	}

	public void oneTwoThreThrowSoloOff()
	{
		soloThrowPictures.transform.GetChild(soloThrow - 1).gameObject.SetActive(false);
		soloThrowPictures.SetActive(false);
		gameManager.GetComponent<soundPlayer>().playAgain();
	}

	public void multiPlayerButtonsToggleOff()
	{
		multiPlayerButtons.SetActive(false);
	}

	public void playGameOn()
	{
		gameWindow.SetActive(true);
	}
}
