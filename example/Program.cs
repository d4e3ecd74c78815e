// Does the engine's part for one scene: the walk between three markers with its HUD. The objects are
// made and their fields set as the editor would; then the first frame runs and Init is sent. Each
// argument in turn: a number lets that many seconds of frames pass; any other word is sent as a message
// to the manager's GameObject, and a line shows the index in the global variable and both arrows.
using System;
using System.Globalization;
using AC;
using UnityEngine;
using UnityEngine.UI;

const int sceneIndexVariable = 1;
const float frameSeconds = 0.02f;

GameObject manager = new GameObject("SceneMovementManager");
SceneMovementManager movement = manager.AddComponent<SceneMovementManager>();
manager.AddComponent<GameManager>().uiManager = movement;
movement.trackableObject = WithConstantID<NPC>("NPC", 100);
movement.points = new[] { WithConstantID<Marker>("Marker0", 10), WithConstantID<Marker>("Marker1", 11), WithConstantID<Marker>("Marker2", 12) };
movement.leftArrow = new GameObject("LeftArrow").AddComponent<Button>();
movement.rightArrow = new GameObject("RightArrow").AddComponent<Button>();
movement.exitSceneName = "NextScene";
movement.sceneIndexGlobalVariableId = sceneIndexVariable;

Engine.RunFrame(frameSeconds);
manager.SendMessage("Init");
foreach (string word in args)
{
	if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
	{
		for (int frame = 0; frame < Math.Round(seconds / frameSeconds); frame++)
		{
			Engine.RunFrame(frameSeconds);
		}
		continue;
	}
	manager.SendMessage(word);
	Console.WriteLine("{0}: index {1}, left arrow {2}, right arrow {3}", word, GlobalVariables.GetIntegerValue(sceneIndexVariable),
		Shown(movement.leftArrow), Shown(movement.rightArrow));
}

static string Shown(Button arrow)
{
	return arrow.gameObject.activeSelf ? "shown" : "hidden";
}

static T WithConstantID<T>(string name, int constantID) where T : Component, new()
{
	GameObject gameObject = new GameObject(name);
	gameObject.AddComponent<ConstantID>().constantID = constantID;
	return gameObject.AddComponent<T>();
}
