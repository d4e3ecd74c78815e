/*
 * Drives a SceneMovementManager across three markers carrying an NPC and checks three things: the
 * printed action-list and LoadLevel lines, the scene index kept in global variable 4, and which
 * arrow buttons are active. Each test first calls Build, which wires the manager, seeds the index
 * and sends Init. Tests then step left or right, advance time with Seconds, or send HUD messages
 * to the manager object.
 */
using AC;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The walk between the markers, and the HUD turned on and off.
public class SceneMovementTests : SceneTest
{
	const int sceneIndexVariable = 4;

	SceneMovementManager movement;
	GameObject manager;

	/// <summary>
	/// Three markers (ConstantIDs 10, 11, 12) and the NPC (100), started at startIndex.
	/// </summary>
	void Build(int startIndex, string entrySceneName = null, string exitSceneName = null)
	{
		manager = new GameObject("Manager");
		movement = manager.AddComponent<SceneMovementManager>();
		// Making this movement the GameManager's uiManager is what lets TurnOffHud and TurnOnHud
		// sent to manager reach the arrows.
		manager.AddComponent<GameManager>().uiManager = movement;
		movement.trackableObject = WithConstantID<NPC>(100);
		movement.points = new[] { WithConstantID<Marker>(10), WithConstantID<Marker>(11), WithConstantID<Marker>(12) };
		movement.leftArrow = Add<Button>("Left");
		movement.rightArrow = Add<Button>("Right");
		movement.entrySceneName = entrySceneName;
		movement.exitSceneName = exitSceneName;
		movement.sceneIndexGlobalVariableId = sceneIndexVariable;
		// The index is seeded before Init, so Init teleports to that marker: startIndex 1 prints
		// TeleportActionList(100, 11).
		GlobalVariables.SetIntegerValue(sceneIndexVariable, startIndex);
		Engine.RunFrame(0.02f);
		manager.SendMessage("Init");
	}

	static T WithConstantID<T>(int constantID) where T : Component, new()
	{
		T component = Add<T>("Object" + constantID);
		component.gameObject.AddComponent<ConstantID>().constantID = constantID;
		return component;
	}

	void AssertArrows(bool left, bool right)
	{
		Assert.Equal(left, movement.leftArrow.gameObject.activeSelf);
		Assert.Equal(right, movement.rightArrow.gameObject.activeSelf);
	}

	[Fact]
	public void InitTeleportsAndMovesWalkOrRunToTheNextMarker()
	{
		Build(1);
		Assert.Equal(1, Printed("RunActionListAsset TeleportActionList(100, 11)"));

		movement.MoveRight();
		Assert.Equal(1, Printed("RunActionListAsset PointMoveActionList(100, 12)"));
		Assert.Equal(2, GlobalVariables.GetIntegerValue(sceneIndexVariable));
		// Index 2 is the last marker and no exit scene name was given, so the right arrow is
		// hidden.
		AssertArrows(true, false);

		movement.RunLeft();
		Assert.Equal(1, Printed("RunActionListAsset PointRunActionList(100, 11)"));
		Assert.Equal(1, GlobalVariables.GetIntegerValue(sceneIndexVariable));
		AssertArrows(true, true);
	}

	[Fact]
	public void SetSceneIndexFromAcGlobalVariableRestoresTheIndex()
	{
		Build(0);
		GlobalVariables.SetIntegerValue(sceneIndexVariable, 2);
		manager.SendMessage("SetSceneIndexFromAcGlobalVariable");
		movement.RunLeft();
		Assert.Equal(1, Printed("RunActionListAsset PointRunActionList(100, 11)"));
	}

	[Fact]
	public void MovesWaitOneSecondButRunsDoNot()
	{
		Build(0);
		movement.MoveRight();
		Seconds(0.5f);
		movement.MoveLeft();
		// The MoveLeft half a second after MoveRight is ignored, so the index stays at 1.
		Assert.Equal(1, GlobalVariables.GetIntegerValue(sceneIndexVariable));

		movement.RunRight();
		// A run is not held back by the earlier move's one-second wait.
		Assert.Equal(2, GlobalVariables.GetIntegerValue(sceneIndexVariable));

		// 0.5 s plus 0.6 s, or 55 frames of 0.02 s, passes the one second, so MoveLeft is
		// accepted.
		Seconds(0.6f);
		movement.MoveLeft();
		Assert.Equal(1, GlobalVariables.GetIntegerValue(sceneIndexVariable));
	}

	[Fact]
	public void NoMoveWhileABlockingActionListRuns()
	{
		Build(0);
		RunActionList("Cutscene");
		movement.MoveRight();
		// While the "Cutscene" list blocks, MoveRight leaves the index at 0.
		Assert.Equal(0, GlobalVariables.GetIntegerValue(sceneIndexVariable));

		KickStarter.actionListManager.KillBlockingActionLists();
		movement.MoveRight();
		Assert.Equal(1, GlobalVariables.GetIntegerValue(sceneIndexVariable));
	}

	[Fact]
	public void WithoutSceneNamesTheEndArrowsHideAndNoSceneLoads()
	{
		Build(0);
		AssertArrows(false, true);
		movement.RunLeft();
		movement.RunRight();
		movement.RunRight();
		AssertArrows(true, false);
		movement.RunRight();
		// Neither RunLeft at index 0 nor a third RunRight at index 2 moves past the ends.
		Assert.Equal(2, GlobalVariables.GetIntegerValue(sceneIndexVariable));
		Assert.DoesNotContain("LoadLevel", Output);
	}

	[Fact]
	public void WithSceneNamesMovingPastTheEndsLoadsThem()
	{
		Build(0, "Entry", "Exit");
		AssertArrows(true, true);
		movement.MoveLeft();
		// With an entry scene, moving left from index 0 loads it rather than being ignored.
		Assert.Equal(1, Printed("LoadLevel Entry"));

		movement.RunRight();
		movement.RunRight();
		AssertArrows(true, true);
		Seconds(1.1f);
		movement.MoveRight();
		Assert.Equal(1, Printed("LoadLevel Exit"));
		movement.RunRight();
		// The index stays at the last marker, so each further step right loads Exit again.
		Assert.Equal(2, Printed("LoadLevel Exit"));
	}

	[Fact]
	public void HudMessagesTurnTheArrowsOffAcrossMovesAndOnAgain()
	{
		Build(1);
		manager.SendMessage("TurnOffHud");
		AssertArrows(false, false);
		movement.RunRight();
		// Moving to the last marker does not bring the hidden arrows back.
		AssertArrows(false, false);

		manager.SendMessage("TurnOnHud");
		AssertArrows(true, false);
	}

	[Fact]
	public void HudMessagesDoNothingWithoutAUiManager()
	{
		Build(1);
		GameManager gameManager = Add<GameManager>("Hud");
		gameManager.gameObject.SendMessage("TurnOffHud");
		// This second GameManager has no uiManager, so the arrows keep the state Build(1) gave
		// them.
		AssertArrows(true, true);
	}
}
