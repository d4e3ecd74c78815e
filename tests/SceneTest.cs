using System;
using System.IO;
using System.Linq;
using AC;
using UnityEngine;
using Xunit;

// The engine, the framework and the console are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts an empty scene with fresh framework state and reads what the stand-ins print.
/// </summary>
public abstract class SceneTest : IDisposable
{
	const float frameSeconds = 0.02f;

	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected SceneTest()
	{
		Engine.NewScene();
		KickStarter.actionListManager = new ActionListManager();
		KickStarter.runtimeInventory = new RuntimeInventory();
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	protected string Output { get { return output.ToString(); } }

	/// <summary>
	/// How many printed lines are exactly this one.
	/// </summary>
	protected int Printed(string line)
	{
		return Output.Split(Environment.NewLine).Count(printed => printed == line);
	}

	protected static void Seconds(float seconds)
	{
		for (int frame = 0; frame < Math.Round(seconds / frameSeconds); frame++)
		{
			Engine.RunFrame(frameSeconds);
		}
	}

	protected static T Add<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// Starts an action list on its own object, as the scene's actions would.
	/// </summary>
	protected static ActionList RunActionList(string name)
	{
		ActionRunActionList run = ScriptableObject.CreateInstance<ActionRunActionList>();
		run.actionList = Add<ActionList>(name);
		run.Run();
		return run.actionList;
	}
}
