using UnityEngine;
using AC;

// Passes an inventory item a narartion text to List defined in editor for when its picked up. 

public class InitPickupItemListScript : MonoBehaviour {


	public string narrationText;
	public string inventoryItemName;

	public ActionListAsset pickupItemActList;


	// Use this for initialization
	void Start () {	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
		
	/// <summary>
	/// Writes this object's constant ID, the narration text and the item ID into parameters 0, 1
	/// and 2; needs a ConstantID component here.
	/// </summary>
	void RunActionListAsset() { 
		InventoryManager invManager = AdvGame.GetReferences().inventoryManager;

		// Loop through and find the ID of the Inventory Item 
		// This is a workaround to be able to create a preset of actions to deal with items with a few parameters.
		int inventoryItemId = 0; 
		// The first item whose label exactly matches inventoryItemName supplies the ID; with no
		// match it stays 0.
		foreach ( InvItem inv in invManager.items) {
			if (inv.label.Equals(inventoryItemName)) { 
				inventoryItemId = inv.id ;
				break ;
			}
		}

		//The object Ids are passed as integers so as to avoid messing up on scene changes when the adventure creator constant ID changes when a scene 
		//object is created 

		//Set the value of the object's constant id
		pickupItemActList.parameters[0].SetValue( gameObject.GetComponent<ConstantID>().constantID);

		// Set the value of the Narration Text 
		pickupItemActList.parameters[1].SetValue(narrationText);

		//Set the value of the inventory item id.. 
		pickupItemActList.parameters[2].SetValue (inventoryItemId);

		AdvGame.RunActionListAsset(pickupItemActList ) ;
	}
}
