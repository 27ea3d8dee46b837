/*
 * Each createCoin call adds one clone of coin under this object.
 */
using UnityEngine;

public class coinShower : MonoBehaviour {

	public GameObject coin;

	public void createCoin()
	{
		GameObject newCoin = Instantiate(coin) as GameObject;
		newCoin.transform.SetParent(transform, false);
	}
}
