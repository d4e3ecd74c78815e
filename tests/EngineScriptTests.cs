/*
 * Checks the scripts that use only the engine stubs: animation triggers, sounds, cursor, light
 * flicker, button flashing, object switching, links, head and eye movement, scrolling and simple
 * setters. Tests run frames of 0.02 s, or longer spans through Seconds, then read back component
 * state such as Animator bools and states, activeSelf, positions, colours and printed lines. Timed
 * checks place one reading just before a deadline and one just after it. Messages sent with
 * SendMessage throw MissingMethodException when no component has the method, so those calls also
 * check that the names exist.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts that use the engine alone.
public class EngineScriptTests : SceneTest
{
	[Fact]
	public void AnimationPlayerResetsItsBoolOnlyAfterTheLatestCall()
	{
		AnimationPlayer player = Add<AnimationPlayer>("Player");
		player.animator = player.gameObject.AddComponent<Animator>();
		player.triggerName = "wave";
		player.TriggerAnimation();
		Seconds(0.06f);
		// The second trigger comes 0.06 s after the first.
		player.TriggerAnimation();
		Seconds(0.06f);
		// 0.12 s after the first call the bool is still set, and by 0.18 s it is clear, so only
		// the latest call's reset takes effect.
		Assert.True(player.animator.GetBool("wave"));
		Seconds(0.06f);
		Assert.False(player.animator.GetBool("wave"));
	}

	[Fact]
	public void AnimationSoundPlaysOnlyAnIndexInRange()
	{
		AnimationSound sound = Add<AnimationSound>("Sound");
		sound.source = sound.gameObject.AddComponent<AudioSource>();
		sound.audioClips = new[] { new AudioClip { name = "Creak" }, new AudioClip { name = "Thud" } };
		// Index 1 plays the second clip. Index 2 is past the end of the two clips and -1 is below
		// the start, so neither plays anything.
		sound.PlayClip(1);
		sound.PlayClip(2);
		sound.PlayClip(-1);
		Assert.Equal(1, Printed("PlayOneShot Thud"));
		// Exactly one PlayOneShot line in all shows that the out-of-range calls played nothing.
		Assert.Equal(1, Output.Split(Environment.NewLine).Count(line => line.StartsWith("PlayOneShot")));
	}

	[Fact]
	public void FootStepPlaysItsClip()
	{
		FootStepHandler footSteps = Add<FootStepHandler>("Feet");
		footSteps.gameObject.AddComponent<AudioSource>();
		footSteps.footStepClip = new AudioClip { name = "Step" };
		Engine.RunFrame(0.02f);
		footSteps.PlayFootstep();
		Assert.Equal(1, Printed("PlayOneShot Step"));
	}

	[Fact]
	public void CursorMovesOnEachPressButNotWhileHeld()
	{
		// ScreenToWorldPoint adds the camera's position, so mouse (3, 4) becomes (4, 6). The
		// assertion expects z to be 0, not the camera's -10.
		Add<Camera>("Camera").transform.position = new Vector3(1, 2, -10);
		CursorHelper cursor = Add<CursorHelper>("Cursor");
		cursor.touchAnimationName = "Touch";
		Animator animator = cursor.gameObject.AddComponent<Animator>();
		Input.mouseButton0 = true;
		Input.mousePosition = new Vector3(3, 4);
		Engine.RunFrame(0.02f);
		Assert.Equal(new Vector3(4, 6, 0), cursor.transform.position);
		Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Touch"));

		// Holding the button into a second frame neither moves the cursor to the new (5, 5) nor
		// replays Touch.
		animator.Play("Idle");
		Input.mousePosition = new Vector3(5, 5);
		Engine.RunFrame(0.02f);
		Assert.Equal(new Vector3(4, 6, 0), cursor.transform.position);
		Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"));

		// After a frame with the button released, a new press moves the cursor: (5, 5) plus the
		// camera's (1, 2) gives (6, 7), and Touch plays again.
		Input.mouseButton0 = false;
		Engine.RunFrame(0.02f);
		Input.mouseButton0 = true;
		Engine.RunFrame(0.02f);
		Input.mouseButton0 = false;
		Assert.Equal(new Vector3(6, 7, 0), cursor.transform.position);
		Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Touch"));
	}

	/// <summary>
	/// Counts how many of the given frames of 0.02 s end with the light enabled.
	/// </summary>
	static int LitFrames(Light light, int frames)
	{
		int lit = 0;
		for (int frame = 0; frame < frames; frame++)
		{
			Engine.RunFrame(0.02f);
			lit += light.enabled ? 1 : 0;
		}
		return lit;
	}

	[Fact]
	public void LightFlickersThenStaysOnUntilTheNextBurst()
	{
		Light light = Add<Light>("Lamp");
		light.gameObject.AddComponent<FlickerLight>();
		// Over the first 60 frames (1.2 s) the light is lit at least once and off at least half
		// the time. After 5 more frames, all of the next 190 frames are lit, and in the 50 frames
		// after that it is off at least 10 times.
		Assert.InRange(LitFrames(light, 60), 1, 30);
		LitFrames(light, 5);
		Assert.Equal(190, LitFrames(light, 190));
		Assert.InRange(LitFrames(light, 50), 0, 40);
	}

	static Animator InventoryButton()
	{
		Animator animator = Add<Animator>("Button");
		animator.gameObject.AddComponent<InventoryButtonHelper>();
		// The Animator and the helper share one object. The frame runs their Awake and Start
		// before any message is sent.
		Engine.RunFrame(0.02f);
		return animator;
	}

	[Fact]
	public void InventoryButtonFlashesUntilStopped()
	{
		Animator animator = InventoryButton();
		animator.gameObject.SendMessage("FlashCraftingButton");
		Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("FlashCraftingButton"));
		Assert.True(animator.GetBool("startFlashing"));
		animator.gameObject.SendMessage("StopFlashingButton");
		Assert.False(animator.GetBool("startFlashing"));
	}

	[Fact]
	public void OpenerFlashIsReplayedStopsAfterTwentySecondsAndSkipsStateOn()
	{
		Animator animator = InventoryButton();
		animator.gameObject.SendMessage("FlashOpenerButton");
		animator.Play("Idle");
		// At 19.9 s the Idle set above has been replaced by the opener flash state again, and the
		// bool is still on. By 20.1 s the bool is off.
		Seconds(19.9f);
		Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("FlashInventoryOpenerButton"));
		Assert.True(animator.GetBool("startFlashing"));
		Seconds(0.2f);
		Assert.False(animator.GetBool("startFlashing"));

		// An animator already in the On state is left as it is: a new opener flash changes neither
		// the state nor the bool.
		animator.Play("On");
		animator.gameObject.SendMessage("FlashOpenerButton");
		Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("On"));
		Assert.False(animator.GetBool("startFlashing"));
	}

	[Fact]
	public void ObjectEnableHelperSetsOnlyAnIndexInRange()
	{
		ObjectEnableHelper helper = Add<ObjectEnableHelper>("Helper");
		helper.gameObjects = new[] { new GameObject("A"), new GameObject("B") };
		// Engine.Call passes the int as the method's argument. Indices 2 and -1 lie outside the
		// two objects and change nothing.
		helper.gameObject.SendMessage("SetDisabled", 1);
		Assert.False(helper.gameObjects[1].activeSelf);
		helper.gameObject.SendMessage("SetEnabled", 1);
		helper.gameObject.SendMessage("SetDisabled", 2);
		helper.gameObject.SendMessage("SetDisabled", -1);
		Assert.True(helper.gameObjects[0].activeSelf && helper.gameObjects[1].activeSelf);
	}

	[Fact]
	public void SwitchedObjectTakesThePlaceOfTheOld()
	{
		ObjectParentChange change = Add<ObjectParentChange>("Change");
		change.oldObject = new GameObject("Old");
		change.newObject = new GameObject("New");
		change.oldObject.transform.position = new Vector3(1, 2, 3);
		change.oldObject.transform.rotation = new Quaternion { z = 0.6f, w = 0.8f };
		change.newObject.transform.position = new Vector3(0, 0, 5);
		// The new object takes the old object's x and y, (1, 2), keeps its own z of 5, and copies
		// the rotation. The old object is deactivated.
		change.SwitchObjectEvent();
		Assert.Equal(new Vector3(1, 2, 5), change.newObject.transform.position);
		Assert.Equal(new Quaternion { z = 0.6f, w = 0.8f }, change.newObject.transform.rotation);
		Assert.False(change.oldObject.activeSelf);
	}

	[Fact]
	public void EachLinkOpensAndThePanelTurnsOnAndOff()
	{
		OutgoingLinksManager links = Add<OutgoingLinksManager>("Links");
		links.mainPanel = new GameObject("Panel");
		MethodInfo[] opens = typeof(OutgoingLinksManager).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
		// Each public method declared on the class is invoked once. The OpenURL lines must number
		// as many as those methods, so each method opens one link.
		Array.ForEach(opens, open => open.Invoke(links, null));
		Assert.Equal(opens.Length, Output.Split(Environment.NewLine).Count(line => line.StartsWith("OpenURL ")));
		links.ShowMoreGames();
		// One of these lines comes from the loop above and one from this call.
		Assert.Equal(2, Printed("OpenURL " + links.moreGamesLinkGooglePlay));

		links.gameObject.SendMessage("TurnOff");
		Assert.False(links.mainPanel.activeSelf);
		links.gameObject.SendMessage("TurnOn");
		Assert.True(links.mainPanel.activeSelf);
	}

	[Fact]
	public void HeadTurnsLeftStaysTurnedAWhileThenTurnsRightAfterTheInterval()
	{
		RandomMovements movements = Add<RandomMovements>("Character");
		movements.head = new GameObject("Head");
		movements.headMoveWaitIntervalSecs = 2;
		Animator head = movements.head.AddComponent<Animator>();
		// The first frame starts a left turn. It holds at 0.92 s and is cleared by 1.12 s. By 2.62
		// s the 2 s interval has brought a right turn, while left stays clear.
		Engine.RunFrame(0.02f);
		Assert.True(head.GetBool("headturnleft"));
		Seconds(0.9f);
		Assert.True(head.GetBool("headturnleft"));
		Seconds(0.2f);
		Assert.False(head.GetBool("headturnleft"));
		Seconds(1.5f);
		Assert.True(head.GetBool("headturnright"));
		Assert.False(head.GetBool("headturnleft"));
	}

	[Fact]
	public void HeadTurnsAfterItsIntervalThenIdlesAndEyelidsBlinkBriefly()
	{
		RandomMovementsManagerv2 movements = Add<RandomMovementsManagerv2>("Character");
		movements.head = new GameObject("Head");
		movements.eyeLids = new GameObject("EyeLids");
		Animator head = movements.head.AddComponent<Animator>();
		Animator eyeLids = movements.eyeLids.AddComponent<Animator>();
		movements.headMoveWaitIntervalSecs = 2;
		movements.blinkWaitIntervalSecs = 1;
		int blinked = 0, blinkCleared = 0, turned = 0, idle = 0;
		// The 200 frames span 4 s. Frame 101 is the first after the 100 frames that make up the 2
		// s head interval. A blink falls between frames 51 and 100, after the 1 s blink interval,
		// and clears exactly two frames later.
		for (int frame = 1; frame <= 200; frame++)
		{
			Engine.RunFrame(0.02f);
			bool blink = eyeLids.GetBool("blink");
			bool turn = head.GetBool("headturnleft") || head.GetBool("headturnright");
			// Each of these keeps the first frame on which its change is seen and is never
			// overwritten after that.
			blinked = blinked == 0 && blink ? frame : blinked;
			blinkCleared = blinked > 0 && blinkCleared == 0 && !blink ? frame : blinkCleared;
			turned = turned == 0 && turn ? frame : turned;
			idle = turned > 0 && idle == 0 && !turn ? frame : idle;
		}
		Assert.InRange(blinked, 51, 100);
		Assert.Equal(blinked + 2, blinkCleared);
		Assert.Equal(101, turned);
		// Once turned, the head stays turned for at least 50 frames (1 s) before idling.
		Assert.InRange(idle, turned + 50, 200);
		Assert.True(head.GetBool("headidle"));
	}

	[Fact]
	public void ScrollingMovesWithTheCameraAndResetsPastEachBound()
	{
		Camera camera = Add<Camera>("Camera");
		ScrollingScript scrolling = Add<ScrollingScript>("Background");
		scrolling.isLinkedToCamera = true;
		scrolling.transform.position = new Vector3(0, 0, 5);
		// After 1 s the background and the camera are both at x -2, so they move together.
		Seconds(1f);
		Assert.Equal(-2f, scrolling.transform.position.x, 3);
		Assert.Equal(-2f, camera.transform.position.x, 3);

		scrolling.isLinkedToCamera = false;
		scrolling.resetPoint = new Vector2(10, 20);
		scrolling.speed = new Vector2(1, 1);
		// Each start lies 0.01 short of a bound (-44, 100, -100 or 100) in its direction of
		// travel, at speed 1. One frame moves it 0.02 past that bound, and it resets to (10, 20)
		// while keeping z at 5.
		foreach (Vector3 start in new[] { new Vector3(-43.99f, 0, 5), new Vector3(99.99f, 0, 5), new Vector3(0, -99.99f, 5), new Vector3(0, 99.99f, 5) })
		{
			scrolling.direction = new Vector2(Math.Sign(start.x), Math.Sign(start.y));
			scrolling.transform.position = start;
			Engine.RunFrame(0.02f);
			Assert.Equal(new Vector3(10, 20, 5), scrolling.transform.position);
		}
	}

	[Fact]
	public void NettleHeldIsHiddenUntilPicked()
	{
		SfPickNettle nettle = Add<SfPickNettle>("Nettle");
		nettle.nettleHolding = new GameObject("Holding");
		nettle.nettleToPick = new GameObject("ToPick");
		// Start hides the held nettle. Picking shows it and hides the one still to pick.
		Engine.RunFrame(0.02f);
		Assert.False(nettle.nettleHolding.activeSelf);
		nettle.PickNettle();
		Assert.True(nettle.nettleHolding.activeSelf);
		Assert.False(nettle.nettleToPick.activeSelf);
	}

	[Fact]
	public void SpriteIsWhiteForOneAndGreenOtherwise()
	{
		SpriteRenderer sprite = Add<SpriteRenderer>("Sprite");
		SpriteChange change = sprite.gameObject.AddComponent<SpriteChange>();
		Engine.RunFrame(0.02f);
		change.ChangeColor(1);
		Assert.Equal(Color.white, sprite.color);
		// Each other value, 0, 2 and -1, turns the sprite green after it has been set white.
		foreach (int other in new[] { 0, 2, -1 })
		{
			change.ChangeColor(1);
			change.ChangeColor(other);
			Assert.Equal(Color.green, sprite.color);
		}
	}

	[Fact]
	public void TextChangerShowsTheText()
	{
		Text text = Add<Text>("Label");
		UiTextChanger changer = text.gameObject.AddComponent<UiTextChanger>();
		// This frame runs Awake and Start of the new components before the text is changed.
		Engine.RunFrame(0.02f);
		changer.ChangeText("Hello");
		Assert.Equal("Hello", text.text);
	}

	[Fact]
	public void InventoryIsHiddenAndShown()
	{
		VisibilityManager visibility = Add<VisibilityManager>("Inventory");
		// Hiding deactivates the script's own object, and ShowInventory is called directly here,
		// not through the engine's frame.
		visibility.HideInventory();
		Assert.False(visibility.gameObject.activeSelf);
		visibility.ShowInventory();
		Assert.True(visibility.gameObject.activeSelf);
	}
}
