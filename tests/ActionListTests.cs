/*
 * Checks the scripts that schedule, time and kill action lists, craft from recipes, run a pickup
 * asset and change scene. Each test builds its objects, lets frames pass, then counts printed
 * lines or reads the static state that KickStarter and AdvGame share, such as the running action
 * lists and the runtime inventory. Timed checks read once just before a deadline and once just
 * after it.
 */
using System.Collections.Generic;
using AC;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts that drive action lists, crafting and scenes.
public class ActionListTests : SceneTest
{
	[Fact]
	public void ActionEventRunsItsListOncePerCallAfterTheDelay()
	{
		ActionEventScript actionEvent = Add<ActionEventScript>("Event");
		actionEvent.actionList = Add<ActionList>("Scheduled");
		// The two calls schedule two separate runs, one due after 1 s and one after 2 s, so at 0.9
		// s neither is due.
		actionEvent.ScheduleEventCoroutine(1);
		actionEvent.ScheduleEventCoroutine(2);
		Seconds(0.9f);
		Assert.Equal(0, Printed("Run Scheduled"));

		// At 1.1 s in all only the first delay has passed, giving one run and one timer line.
		Seconds(0.2f);
		Assert.Equal(1, Printed("Run Scheduled"));
		Assert.Equal(1, Printed("Timer Elapsed Called"));

		// At 2.1 s the second delay is over too, giving the second run.
		Seconds(1f);
		Assert.Equal(2, Printed("Run Scheduled"));
		Assert.Equal(2, Printed("Timer Elapsed Called"));
	}

	TimerControlScript Timer(bool turnedOn)
	{
		TimerControlScript timer = Add<TimerControlScript>("Timer");
		timer.sliderComponent = Add<Slider>("Slider");
		// The timer's fade is read through this CanvasGroup's alpha, which is asserted to reach 0.
		timer.sliderComponent.gameObject.AddComponent<CanvasGroup>();
		timer.timesUpActionList = Add<ActionList>("TimesUp");
		timer.turnedOn = turnedOn;
		return timer;
	}

	[Fact]
	public void TimerFallsThenRunsItsListOnceAndDeactivates()
	{
		TimerControlScript timer = Timer(true);
		Seconds(1.5f);
		// After 1.5 s the slider reads 0.5, and the slider's object is still shown.
		Assert.Equal(0.5f, timer.sliderComponent.value, 3);
		Assert.True(timer.sliderComponent.gameObject.activeSelf);

		// By 3.1 s in all the count is over: the slider's group has faded to 0 and the timer's own
		// object is inactive.
		Seconds(1.6f);
		Assert.Equal(0, timer.sliderComponent.GetComponent<CanvasGroup>().alpha);
		Assert.False(timer.gameObject.activeSelf);
		// RunFrame calls Update only on active objects, so once the timer's object is inactive the
		// extra second adds no second TimesUp run.
		Seconds(1f);
		Assert.Equal(1, Printed("Run TimesUp"));
	}

	[Fact]
	public void TimerTurnedOffHidesTheSliderAndStopsCounting()
	{
		TimerControlScript timer = Timer(false);
		// A timer that starts turned off hides its slider within the first frames.
		Seconds(0.1f);
		Assert.False(timer.sliderComponent.gameObject.activeSelf);

		timer.TurnOn();
		Seconds(1.5f);
		// Turning it off after 1.5 s leaves the slider at 0.5. The 3 s that follow would pass the
		// end if counting went on, yet there is no TimesUp run and the object stays active.
		timer.TurnOff();
		Seconds(3f);
		Assert.False(timer.sliderComponent.gameObject.activeSelf);
		Assert.Equal(0.5f, timer.sliderComponent.value, 3);
		Assert.Equal(0, Printed("Run TimesUp"));
		Assert.True(timer.gameObject.activeSelf);
	}

	[Fact]
	public void KillAllBlockingKillsAtOnceOrAfterTheDelay()
	{
		KillAllRunning killer = Add<KillAllRunning>("Killer");
		RunActionList("Cutscene");
		// A delay of 0 empties ActionListManager.running at once, so gameplay is no longer
		// blocked.
		killer.KillAllBlocking(0);
		Assert.False(KickStarter.actionListManager.IsGameplayBlocked());

		RunActionList("Cutscene");
		// With a delay of 2 s the list still blocks at 1.9 s and is gone by 2.1 s. Each kill
		// prints one line per list, so there are two lines in all.
		killer.KillAllBlocking(2);
		Seconds(1.9f);
		Assert.True(KickStarter.actionListManager.IsGameplayBlocked());
		Seconds(0.2f);
		Assert.False(KickStarter.actionListManager.IsGameplayBlocked());
		Assert.Equal(2, Printed("Kill Cutscene"));
	}

	static readonly InvItem herb = new InvItem { label = "Herb", id = 1 };
	static readonly InvItem water = new InvItem { label = "Water", id = 2 };
	static readonly InvItem potion = new InvItem { label = "Potion", id = 3 };

	/// <summary>
	/// Herb and water make a potion; the given ingredients are in the crafting slots.
	/// </summary>
	static void Inventory(params InvItem[] ingredients)
	{
		InventoryManager inventoryManager = AdvGame.GetReferences().inventoryManager;
		inventoryManager.items = new List<InvItem> { herb, water, potion };
		// The ids match the items above: herb 1 plus water 2 make potion 3.
		inventoryManager.recipes = new List<Recipe> { new Recipe { ingredientIDs = new[] { 1, 2 }, resultID = 3 } };
		// AddRange adds to the crafting slots rather than replacing what is there.
		KickStarter.runtimeInventory.craftingItems.AddRange(ingredients);
	}

	CraftingHelper Crafting()
	{
		CraftingHelper crafting = Add<CraftingHelper>("Crafting");
		crafting.gameObject.AddComponent<AudioSource>();
		crafting.successClip = new AudioClip { name = "Success" };
		crafting.failedClip = new AudioClip { name = "Failed" };
		// This frame runs Awake and Start of the new components before CraftItem is called.
		Engine.RunFrame(0.02f);
		return crafting;
	}

	[Fact]
	public void CraftingAMatchingRecipeMakesItsItem()
	{
		// Water then herb still matches the recipe's [1, 2], because MatchingRecipe sorts both id
		// lists before comparing them.
		Inventory(water, herb);
		Crafting().CraftItem();
		Assert.Equal(1, Printed("PlayOneShot Success"));
		Assert.Equal(new[] { potion }, KickStarter.runtimeInventory.localItems);
		Assert.Empty(KickStarter.runtimeInventory.craftingItems);
	}

	[Fact]
	public void CraftingWithoutAMatchPlaysTheFailedClipAndMakesNothing()
	{
		// Herb alone gives [1], which equals no recipe, so nothing is made and the herb stays in
		// its slot.
		Inventory(herb);
		Crafting().CraftItem();
		Assert.Equal(1, Printed("PlayOneShot Failed"));
		Assert.Equal(0, Printed("PlayOneShot Success"));
		Assert.Empty(KickStarter.runtimeInventory.localItems);
		Assert.Equal(new[] { herb }, KickStarter.runtimeInventory.craftingItems);
	}

	[Fact]
	public void CraftingMenuCalculatesTheRecipeWhenStarted()
	{
		Add<CraftingMenu>("Menu");
		Inventory(herb, water);
		// The menu's Start runs on this first frame, after the ingredients are set, so the recipe
		// making item 3 is found.
		Engine.RunFrame(0.02f);
		Assert.Equal(1, Printed("CalculateRecipe: makes item 3"));
	}

	/// <summary>
	/// Sends RunActionListAsset from an object with ConstantID 7 that picks up the item of that label.
	/// </summary>
	void PickUp(string inventoryItemName)
	{
		// Called with no ingredients, Inventory only sets the items and recipes, so the label can
		// be looked up.
		Inventory();
		InitPickupItemListScript pickup = Add<InitPickupItemListScript>("Pickup");
		pickup.gameObject.AddComponent<ConstantID>().constantID = 7;
		pickup.narrationText = "A wet herb";
		pickup.inventoryItemName = inventoryItemName;
		// RunActionListAsset prints the values of these three parameters joined by commas.
		pickup.pickupItemActList = new ActionListAsset { name = "PickupList", parameters = { new ActionParameter(), new ActionParameter(), new ActionParameter() } };
		pickup.gameObject.SendMessage("RunActionListAsset");
	}

	[Fact]
	public void PickupRunsItsListWithObjectTextAndItem()
	{
		PickUp("Water");
		// Water has id 2, so the parameters read ConstantID 7, the narration text and 2.
		Assert.Equal(1, Printed("RunActionListAsset PickupList(7, A wet herb, 2)"));
	}

	[Fact]
	public void PickupOfAnUnknownLabelPassesItemZero()
	{
		PickUp("Stone");
		Assert.Equal(1, Printed("RunActionListAsset PickupList(7, A wet herb, 0)"));
	}

	[Fact]
	public void ChangeSceneLoadsTheNamedScene()
	{
		// The stubs' scene load prints LoadLevel followed by the scene name.
		Add<ChangeSceneManager>("Scenes").ChangeScene("Forest");
		Assert.Equal(1, Printed("LoadLevel Forest"));
	}
}
