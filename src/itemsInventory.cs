/*
 * Fetches the shop catalogue from a web service as one semicolon-separated string, parses it into
 * itemInventory, and rebuilds the shop buttons under shopItemParent. The load path is
 * loadShopItmes, getShopItems, parseReply, writeToList, then addItemsToShopUI. Clicking a button
 * runs buyItem, a local coin check, a server ownership check and then a purchase request; success
 * hands the item to the userInventory component and marks the button sold. The userInventory,
 * updateCoins and networkManager components must sit on the same GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;

public class itemsInventory : MonoBehaviour {

	/// <summary>
	/// Each endpoint receives a POST form with a hash field; the check and purchase endpoints also
	/// receive user and id.
	/// </summary>
	private string urlGetShopItems = "https://www.gamehost.example/roshambo/webservices/get_shop_items_kjeiu.php";
	private string urlCheckItem = "https://www.gamehost.example/roshambo/webservices/check_item_ownership_kiek.php";
	private string urlBuyItem = "https://www.gamehost.example/roshambo/webservices/purchase_item_gkeid.php";

	//Needs nothing - sends hash and receives raw texts, unless error code
	public GameObject shopItemParent;
	public GameObject shopItemChild;
	private string reply;
	private string[] shopItems;
	private string hashGetShopItems = "HASH_GET_SHOP_ITEMS";
	private string hashCheckItem = "HASH_CHECK_ITEM";
	private string hashBuyItem = "HASH_BUY_ITEM";
	public List<itemsStruct> itemInventory = new List<itemsStruct> ();
	private userInventory userInv;
	// Use this for initialization
	void Start () {
		userInv = this.GetComponent<userInventory> ();
	}

	//HELPERS
	char[] delimiterChars = {';'};

	public void loadShopItmes () {
		//call to display shop items
		StartCoroutine (getShopItems ());
	}

	IEnumerator getShopItems()
	{
		WWWForm form = new WWWForm ();
		form.AddField ("hash", this.hashGetShopItems);
		// The coroutine yields once per frame until the request finishes, so the caller never
		// blocks.
		WWW www = new WWW (urlGetShopItems, form);
		while (!www.isDone)
			yield return null;
		if (www.error == null)
		{
			Debug.Log ("WWW Ok!: " + www.text);
		} else {
			Debug.Log ("WWW Error: "+ www.error);
		}
		// Error replies are the exact strings tested below, including the leading space; any other
		// text is parsed as item data.
		if(www.isDone && www.error == null)
		{
			this.reply = www.text;
			if (this.reply == " 0") {
				//Hash code incorrect
				Debug.Log("Wrong hash code.");
			} else if (this.reply == " 1") {
				//SQL database probably went down
				Debug.Log("Error with sql or server.");
			} else {
				//Message received successfully
				Debug.Log ("Shop items: " + this.reply);
				parseReply ();
			}
		}
	}

	void parseReply () {
		this.shopItems = this.reply.Split (this.delimiterChars);
		writeToList ();
	}

	void writeToList() {
		// Fields arrive in fixed groups of four: id, name, price, category. For
		// "3;Hat;50;Head;4;Cape;80;Back", index cycles 1 to 4 twice and adds items 3 and 4; a
		// trailing incomplete group is never added.
		int index = 0;
		int id = 0;
		string name = string.Empty;
		int price = 0;
		string categoryName = string.Empty;
		this.itemInventory.Clear ();
		for (int k = 0; k < this.shopItems.Length; k++) {
			index++;
			if (index == 1) {
				// A field that fails to parse gives 0, since TryParse writes 0 on failure.
				int.TryParse (this.shopItems [k], out id);
			}
			if (index == 2) {
				name = this.shopItems [k];
			}
			if (index == 3) {
				int.TryParse (this.shopItems [k], out price);
			}
			if (index == 4) {
				categoryName = this.shopItems[k];
				itemInventoryHandler (id, name, price, categoryName);
				index = 0;
			}
		}
		// Called once, after every complete group has been added to itemInventory.
		userInv.getUserInventory();
		addItemsToShopUI ();
	}

	//Inventory handler function
	void itemInventoryHandler (int id, string name, int price, string catName){
		itemsStruct item = new itemsStruct {
			id = id,
			name = name,
			price = price,
			categoryName = catName
		};
		this.itemInventory.Add (item);
    }

    void addItemsToShopUI () {
		// Destroy takes effect at the end of the frame, so childCount stays fixed while this loop
		// indexes by k.
		for (int k = 0; k < this.shopItemParent.transform.childCount; k++)
			Destroy (this.shopItemParent.transform.GetChild (k).gameObject);
		foreach (itemsStruct item in itemInventory) {
			GameObject child = GameObject.Instantiate (this.shopItemChild);
			child.transform.SetParent (this.shopItemParent.transform, false);
			// The object name holds the item id; markSoldItems later finds the button by this
			// name, and the click handler passes it to buyItem.
			child.name = item.id.ToString ();
			child.GetComponent<Button> ().enabled = true;
			child.GetComponent<Button> ().onClick.AddListener (() => buyItem (child.name));
			// The prefab needs Text components at child 0 for the name and child 1 for the price,
			// plus a fifth child used as the sold marker.
			child.transform.GetChild (0).GetComponent<Text> ().text = item.name;
			child.transform.GetChild (1).GetComponent<Text> ().text = item.price.ToString ();
		}
    }

    public void markSoldItems (string id) {
		GameObject item = this.shopItemParent.transform.Find (id).gameObject;
		// Showing child 4 and disabling the Button marks the item sold and stops further clicks.
		item.transform.GetChild (4).gameObject.SetActive (true);
		item.GetComponent<Button> ().enabled = false;
	}

	public void buyItem (string idV) {
		Debug.Log ("String id:" + idV);
		int idInt = 0;
		int.TryParse (idV, out idInt);
		Debug.Log ("Int id: " + idInt);
		int cost = itemInventory.Find (x => x.id == idInt).price;
		//coins
		if (this.GetComponent<updateCoins> ().coins >= cost) {
			Debug.Log ("You can buy this item. The price is " + cost + ". You have " + this.GetComponent<updateCoins> ().coins + " coins.");
			// Passing the local coin check only starts the server ownership check; the purchase
			// request is sent only if that check replies " 2".
			StartCoroutine (checkPurchasableItem (idInt, this.GetComponent<networkManager>().playerName));
		} else {
		}
	}

	IEnumerator checkPurchasableItem (int id, string user) {
		WWWForm form = new WWWForm ();
		form.AddField ("hash", this.hashCheckItem);
		form.AddField ("user", user);
		form.AddField ("id", id);
		WWW www = new WWW (urlCheckItem, form);
		while (!www.isDone)
			yield return null;
		if (www.error == null)
		{
		} else {
			Debug.Log ("WWW Error: "+ www.error);
		}
		if(www.isDone && www.error == null)
		{
			// This local reply hides the field, so the shop reply kept in this.reply is left
			// intact.
			string reply = www.text;
			if (reply == " 0") {
				//Hash code incorrect
				Debug.Log("There is something wrong with the hash code. Please contact the admin or try again later.");
			} else if (reply == " 1") {
				//User already owns this item
				Debug.Log ("You already own this item.");
			} else if (reply == " 2") {
				//User can purchase this item.
				Debug.Log ("You can purchase this item.");
				StartCoroutine (purchaseItem (id, user));
			}
		}
	}

	IEnumerator purchaseItem (int idV, string user) {
		WWWForm form = new WWWForm ();
		form.AddField ("hash", this.hashBuyItem);
		form.AddField ("user", user);
		form.AddField ("id", idV);
		WWW www = new WWW (urlBuyItem, form);
		while (!www.isDone)
			yield return null;
		if (www.error == null)
		{
		} else {
			Debug.Log ("WWW Error: "+ www.error);
		}
		if(www.isDone && www.error == null)
		{
			string reply = www.text;
			if (reply == " 0") {
				//Hash code incorrect
				Debug.Log("There is something wrong with the hash code. Please contact the admin or try again later.");
			} else if (reply == " 1") {
				//Something wrong with purchase
				Debug.Log ("There was something wrong with the purchase. Please try again later. ");
			} else if (reply == " 2") {
				//Purchase successful - add to inventory.
				Debug.Log ("Add item to inventory");
				// Name and category are copied from the catalogue entry with the bought id; the
				// new user item is then instantiated and the shop button marked sold.
				this.GetComponent<userInventory> ().userItemsHandler (idV, this.itemInventory.Find (x => x.id == idV).name, this.itemInventory.Find (x => x.id == idV).categoryName, false);
				this.GetComponent<userInventory> ().instantiateItem (this.GetComponent<userInventory> ().userItems.Find (x => x.id == idV));
				this.markSoldItems (idV.ToString ());
			} else {
				Debug.Log (reply);
			}
		}
	}
}

/// <summary>
/// Plain record for one catalogue entry, filled from four reply fields; Serializable lets Unity
/// show it in the Inspector.
/// </summary>
[System.Serializable]
public class itemsStruct {
	public int id;
	public string name;
	public int price;
	public string categoryName;
}
