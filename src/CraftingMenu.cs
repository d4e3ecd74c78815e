using UnityEngine;

public class CraftingMenu : MonoBehaviour 
{
	/// <summary>
	/// Recalculates the recipe whenever Unity constructs this component, before Awake.
	/// </summary>
	public CraftingMenu ()
	{		
		AC.KickStarter.runtimeInventory.CalculateRecipe (true);
	}
}
