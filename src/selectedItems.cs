/*
 * Copies its GameObject's name into id when the component starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class selectedItems : MonoBehaviour {

	public string id;
	// Use this for initialization
	void Start () {
		this.id = this.gameObject.name;
	}

	public void selectUserItem () {
	}
}
