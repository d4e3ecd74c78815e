// Stand-in for the adventure framework (namespace AC) that runs inside the engine and cannot be had
// here: only what the scripts in src/ use, kept plain. The host sets up the inventory items and recipes;
// an action list run or killed, an asset run and a recipe made are printed as one line.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AC
{
	public class ActionList : MonoBehaviour
	{
	}

	public class ActionRunActionList : ScriptableObject
	{
		public ActionList actionList;

		/// <summary>
		/// Starts actionList, which then runs and blocks gameplay until it is killed.
		/// </summary>
		public void Run()
		{
			Console.WriteLine("Run " + actionList.gameObject.name);
			KickStarter.actionListManager.running.Add(actionList);
		}
	}

	public class ActionParameter
	{
		public string value;

		public void SetValue(int intValue)
		{
			value = intValue.ToString();
		}

		public void SetValue(string stringValue)
		{
			value = stringValue;
		}
	}

	public class ActionListAsset : ScriptableObject
	{
		public List<ActionParameter> parameters = new List<ActionParameter>();
	}

	public class ActionListManager
	{
		internal readonly List<ActionList> running = new List<ActionList>();

		public bool IsGameplayBlocked()
		{
			return running.Count > 0;
		}

		public void KillBlockingActionLists()
		{
			running.ForEach(actionList => Console.WriteLine("Kill " + actionList.gameObject.name));
			running.Clear();
		}
	}

	public class SceneChanger
	{
		public void ChangeScene(string sceneName, int sceneNumber, bool saveRoomData)
		{
			Application.LoadLevel(sceneName);
		}
	}

	public class InvItem
	{
		public string label;
		public int id;
	}

	public class Recipe
	{
		public int[] ingredientIDs;
		public int resultID;
	}

	public class InventoryManager
	{
		public List<InvItem> items = new List<InvItem>();
		public List<Recipe> recipes = new List<Recipe>();
	}

	public class References
	{
		public InventoryManager inventoryManager = new InventoryManager();
	}

	public class RuntimeInventory
	{
		// The ingredients now in the crafting slots, and the player's items.
		public List<InvItem> craftingItems = new List<InvItem>();
		public List<InvItem> localItems = new List<InvItem>();

		public Recipe CalculateRecipe(bool justCalculate)
		{
			Recipe recipe = MatchingRecipe();
			Console.WriteLine(recipe == null ? "CalculateRecipe: no recipe matches" : "CalculateRecipe: makes item " + recipe.resultID);
			return recipe;
		}

		/// <summary>
		/// The recipe whose ingredients are exactly those in the crafting slots, else null.
		/// </summary>
		internal Recipe MatchingRecipe()
		{
			IEnumerable<int> ingredientIDs = craftingItems.Select(item => item.id).OrderBy(id => id);
			return AdvGame.GetReferences().inventoryManager.recipes.FirstOrDefault(recipe => recipe.ingredientIDs.OrderBy(id => id).SequenceEqual(ingredientIDs));
		}
	}

	public static class PlayerMenus
	{
		/// <summary>
		/// Takes the ingredients out of the crafting slots and gives the player the item made.
		/// </summary>
		public static void CreateRecipe()
		{
			RuntimeInventory inventory = KickStarter.runtimeInventory;
			Recipe recipe = inventory.MatchingRecipe();
			if (recipe != null)
			{
				InvItem item = AdvGame.GetReferences().inventoryManager.items.First(invItem => invItem.id == recipe.resultID);
				inventory.craftingItems.Clear();
				inventory.localItems.Add(item);
				Console.WriteLine("CreateRecipe " + item.label);
			}
		}
	}

	public static class KickStarter
	{
		public static ActionListManager actionListManager = new ActionListManager();
		public static SceneChanger sceneChanger = new SceneChanger();
		public static RuntimeInventory runtimeInventory = new RuntimeInventory();
	}

	public static class AdvGame
	{
		static readonly References references = new References();

		public static References GetReferences()
		{
			return references;
		}

		/// <summary>
		/// The asset's actions finish at once.
		/// </summary>
		public static void RunActionListAsset(ActionListAsset actionListAsset)
		{
			Console.WriteLine("RunActionListAsset " + actionListAsset.name + "(" + string.Join(", ", actionListAsset.parameters.Select(parameter => parameter.value)) + ")");
		}
	}

	public static class GlobalVariables
	{
		static readonly Dictionary<int, int> integers = new Dictionary<int, int>();

		public static int GetIntegerValue(int id)
		{
			return integers.TryGetValue(id, out int value) ? value : 0;
		}

		public static void SetIntegerValue(int id, int value)
		{
			integers[id] = value;
		}
	}

	public class ConstantID : MonoBehaviour
	{
		public int constantID;
	}

	public class Marker : MonoBehaviour
	{
	}

	public class NPC : MonoBehaviour
	{
	}
}
