using UnityEngine;

public class CraftingMenu : MonoBehaviour 
{
	/// <summary>
	/// Recalculates the recipe when this component starts, once every Awake has set up the inventory.
	/// </summary>
	void Start ()
	{		
		AC.KickStarter.runtimeInventory.CalculateRecipe (true);
	}
}
