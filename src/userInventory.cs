/*
 * Loads the player's owned items from a web service and rebuilds the tattoo and bracelet lists
 * from them. The reply is split on semicolons into groups of four fields and turned into
 * inventoryStruct entries. After a default Hand entry named 0, each entry becomes a copy of
 * userItemChild whose toggle joins its list's group. Turning a toggle on sends the previous and
 * new item ids to a second service, and the selected ids kept here are what the next change
 * reports as old.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using UnityEngine.Events;

public class userInventory : MonoBehaviour {

	public GameObject userItemParent_tattoos;
	public GameObject uesrItemParent_bracelets;
	public GameObject userItemChild;

	public int selectedBraceltNew = 0;
	public int selectedTattooNew = 0;

	public int selectedBraceltOld = 0;
	public int selectedTattooOld = 0;

	/// <summary>
	/// Raw text of the last inventory reply, shared by loadUserItems and parseReply.
	/// </summary>
	string reply;
	string url = "https://game.example/roshambo/webservices/get_user_items_rraus.php";
	string hash = "YOUR_INVENTORY_HASH";
	char[] delimiterChars = { ';' };

	ToggleGroup braceletToggleGroup;
	ToggleGroup tattooToggleGroup;

	string urlUpdateSelectedItems = "https://game.example/roshambo/webservices/update_selected_inventory_kklo.php";
	string hashUpdateSelectedItems = "YOUR_UPDATE_HASH";

	public string[] userItemsList;

	public List<inventoryStruct> userItems = new List<inventoryStruct>();

	void Start () 
	{
		braceletToggleGroup = userItemParent_tattoos.GetComponent<ToggleGroup> ();
		tattooToggleGroup    = uesrItemParent_bracelets.GetComponent<ToggleGroup> ();
	}
		
	public void getUserInventory()
	{
		StartCoroutine (loadUserItems ());
	}

	IEnumerator loadUserItems()
	{ 
		WWWForm form = new WWWForm();
		form.AddField ("hash", hash); 
		// networkManager must be on the same object, because its playerName identifies the user to
		// the service.
		form.AddField ("user", this.GetComponent<networkManager> ().playerName); 
		Debug.Log ("Get inventory of " + this.GetComponent<networkManager> ().playerName);
		WWW www = new WWW(url, form);
		// Yields once per frame until the request finishes, so the coroutine spans frames without
		// blocking.
		while (!www.isDone) 
		{
			yield return null;
		}

		if (www.error != null) 
		{
			Debug.Log ("WWW Error: " + www.error);
		}
		if (www.isDone && www.error == null) 
		{
			reply = www.text;
			// The service reports failure with these exact strings, leading space included. Any
			// other text is parsed as item data.
			if (reply == " 0") 
			{
				Debug.Log ("Wrong hash code."); 
			} 
			else if (reply == " 1") 
			{
				Debug.Log ("Error with sql or server.");  
			} 
			else 
			{
				Debug.Log ("User items: " + reply);
				parseReply ();
			}
		}
	}

	void parseReply()
	{
		userItemsList = reply.Split (delimiterChars);
		writeToList ();
	}

	void writeToList()
	{
		// count walks from 1 to 4 through each id;name;category;state group, and an item is stored
		// only on the fourth field. For the reply 5;Star;Tattoo;1; the split gives five parts. The
		// first four make item 5, selected. The trailing empty part starts a group that never
		// completes, so it is dropped.
		int count = 0;
		int id = 0;
		string name = string.Empty; 
		string catName = string.Empty; 
		int thisState = 0;
		bool available = false;
		userItems.Clear ();

		for (int i = 0; i < userItemsList.Length; i++) 
		{
			count++;
			if (count == 1)
			{
				// An unparsable id leaves id at 0, the same id as the default Hand entry.
				int.TryParse (userItemsList [i], out id);
			} 
			if (count == 2) 
			{
				name = userItemsList [i];
			}
			if (count == 3) 
			{
				catName = userItemsList [i];
			}
			if (count == 4) 
			{
				int.TryParse (userItemsList [i], out thisState);
				// Any nonzero state marks the item as selected.
				if (thisState == 0) {
					available = false;	
				} else 
				{
					available = true;
				}
				this.userItemsHandler (id, name, catName, available);
				count = 0;
			}
		}

		this.addItemsToInventoryUI ();
	}

	public void userItemsHandler (int id, string name, string catName, bool selected)
	{
		inventoryStruct thisItem = new inventoryStruct () 
		{
			id = id,
			name = name,
			categoryName = catName,
			selected = selected
		};

		userItems.Add (thisItem);
	}

	void addItemsToInventoryUI()
	{
		// Destroy is deferred to the end of the frame, so childCount stays fixed while these loops
		// walk the children.
		for (int i = 0; i < userItemParent_tattoos.transform.childCount; i++)
			Destroy (userItemParent_tattoos.transform.GetChild (i).gameObject);
		for (int i = 0; i < uesrItemParent_bracelets.transform.childCount; i++)
			Destroy (uesrItemParent_bracelets.transform.GetChild (i).gameObject);

		// The prefab's children are addressed by index: 0 holds the name text, 1 the status text
		// and 3 the toggle.
		GameObject us = Instantiate (userItemChild);
		// Named 0 so that choosing Hand reports item id 0 to the update service.
		us.name = "0";
		us.transform.SetParent (userItemParent_tattoos.transform, false);
		us.transform.GetChild (3).GetComponent<Toggle> ().group = tattooToggleGroup;
		us.transform.GetChild (0).GetComponent<Text> ().text = "Hand";
		us.transform.GetChild (3).gameObject.SetActive (true);
		// The listener is added after isOn is set, so this initial selection sends no update.
		us.transform.GetChild (3).GetComponent<Toggle> ().isOn = true;
		us.transform.GetChild (3).GetComponent<Toggle> ().onValueChanged.AddListener ((bool b) => updateSelectedItemTattoo(us.transform.GetChild (3).GetComponent<Toggle> ()));

		GameObject us21 = Instantiate (userItemChild);
		us21.transform.SetParent (uesrItemParent_bracelets.transform, false);
		us21.transform.GetChild (3).GetComponent<Toggle> ().group = braceletToggleGroup;
		us21.transform.GetChild (0).GetComponent<Text> ().text = "Hand";
		us21.transform.GetChild (3).gameObject.SetActive (true);
		us21.name = "0";
		us21.transform.GetChild (3).GetComponent<Toggle> ().isOn = true;
		us21.transform.GetChild (3).GetComponent<Toggle> ().onValueChanged.AddListener ((bool b) => updateSelectedItemBracelet(us21.transform.GetChild (3).GetComponent<Toggle> ()));

		foreach (inventoryStruct newItem in userItems)
		{
			instantiateItem (newItem);
			// Each owned id is passed as a string to itemsInventory on the same object.
			this.GetComponent<itemsInventory> ().markSoldItems (newItem.id.ToString ());
		}
	}

	public void instantiateItem(inventoryStruct item)
	{
		GameObject us = Instantiate (userItemChild);
		// Category names must match exactly: Tattoo or Bracelet.
		if (item.categoryName == "Tattoo") 
		{
			us.transform.SetParent (userItemParent_tattoos.transform, false);

			us.transform.GetChild (3).GetComponent<Toggle> ().onValueChanged.AddListener ((bool b) => updateSelectedItemTattoo(us.transform.GetChild (3).GetComponent<Toggle> ()));
			us.transform.GetChild (3).GetComponent<Toggle> ().group = tattooToggleGroup;
			if (item.selected)
			{
				// Recorded before isOn is set below. The listener that fires then finds the same
				// id and returns without sending a request.
				selectedTattooNew = item.id;
			}
		} 
		else if (item.categoryName == "Bracelet") 
		{
			us.transform.SetParent (uesrItemParent_bracelets.transform, false);
			us.transform.GetChild (3).GetComponent<Toggle> ().onValueChanged.AddListener ((bool b) => updateSelectedItemBracelet(us.transform.GetChild (3).GetComponent<Toggle> ()));
			us.transform.GetChild (3).GetComponent<Toggle> ().group = braceletToggleGroup;
			if (item.selected) {
				selectedBraceltNew = item.id;
			}
		}

		us.transform.name = item.id.ToString ();
		us.transform.GetChild (0).GetComponent<Text> ().text = item.name;

		if (item.selected) 
		{
			us.transform.GetChild (1).GetComponent<Text> ().text = "Selected";
			us.transform.GetChild (3).gameObject.SetActive (true);
			us.transform.GetChild (3).GetComponent<Toggle> ().isOn = true;
			// Turns off the toggle on the list's first child. The listener call this triggers
			// ignores an off state.
			us.transform.parent.GetChild (0).GetChild (3).GetComponent<Toggle> ().isOn = false;
		} 
		else 
		{
			us.transform.GetChild (1).GetComponent<Text> ().text = "Use";
			us.transform.GetChild (3).gameObject.SetActive (true);
			us.transform.GetChild (3).GetComponent<Toggle> ().isOn = false;
		}
	} 

	public void updateSelectedItemTattoo(Toggle toggle)
	{
		// A toggle group switches the previous toggle off at the same time, and those off events
		// are ignored here.
		if (toggle.isOn == true) 
		{
			// The entry object's name holds the item id as text.
			string id = toggle.transform.parent.name; 
			if (selectedTattooNew.ToString () == id) 
			{
				return;
			}

			Debug.Log ("Activate new tattoo " + id);

			// Example: with tattoo 5 selected, turning on entry 8 sets old to 5 and new to 8, and
			// both are posted.
			selectedTattooOld = selectedTattooNew;

			// A non-numeric name parses to 0.
			int.TryParse (id, out selectedTattooNew);

			StartCoroutine(updateSelectedItems (selectedTattooNew, selectedTattooOld));
		}
	}

	public void updateSelectedItemBracelet(Toggle toggle)
	{
		// Same flow as the tattoo handler, but tracked in the bracelet fields.
		if (toggle.isOn == true) 
		{
			string id = toggle.transform.parent.name; 
			if (selectedBraceltNew.ToString () == id) 
			{
				return;
			}

			Debug.Log ("Activate new bracelet " + id);

			selectedBraceltOld = selectedBraceltNew;

			int.TryParse (id, out selectedBraceltNew);

			StartCoroutine(updateSelectedItems (selectedBraceltNew, selectedBraceltOld));
		}
	}

	/// <summary>
	/// The local selection fields have already changed when this runs. A failed request is only
	/// logged and is not rolled back.
	/// </summary>
	IEnumerator updateSelectedItems(int newItem, int oldItem)
	{
		WWWForm form = new WWWForm();
		form.AddField ("user", this.GetComponent<networkManager>().playerName);
		form.AddField ("hash", hashUpdateSelectedItems); 
		form.AddField ("old", oldItem); 
		form.AddField ("new", newItem); 

		WWW www = new WWW(urlUpdateSelectedItems, form);
		while (!www.isDone) 
		{
			yield return null;
		}
		if (www.error != null) 
		{
			Debug.Log ("WWW Error: " + www.error);
		}
		if (www.isDone && www.error == null) 
		{
			Debug.Log ("Database updated with selected item.");
			Debug.Log (www.text);
		}
	}
}

/// <summary>
/// Serializable so that the userItems list shows in the Inspector.
/// </summary>
[System.Serializable]
public class inventoryStruct {
	public int id;
	public string name;
	public string categoryName;
	public bool selected;
}
