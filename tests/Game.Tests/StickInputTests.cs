/*
 * Tests drive on-screen sticks and buttons, the StickInput pad that groups them, and the
 * controllers that turn pad input into shooting and turret movement. Time advances through
 * EngineHost steps. Helpers build every control as a scene would, setting fields through
 * Scene.Place before activation and parenting children under the pad or actor. Input arrives in
 * two ways: OnPress and OnDrag messages act at once, while key and axis states are read on the
 * next Step. Each test resets the host and sets GamepadUsed to None, so gamepad axes matter only
 * where a test picks a scheme.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StickInputTests
{
	/// <summary>
	/// Seconds per step: a 0.25 s release time-out lasts two steps, and a turret speed of 40 with
	/// scale 2 moves 40 × 2 × 0.125 = 10 degrees a step.
	/// </summary>
	const float Frame = 0.125f;

	public StickInputTests()
	{
		EngineHost.Reset();
		// GamepadUsed is static, so it is reset here to keep one test's scheme out of the next.
		Controls.GamepadUsed = ControlSchemeGamepad.None;
	}

	/// <summary>
	/// A stick as the interface holds it: a background sprite, a knob with its sprite, radius 50.
	/// </summary>
	static NGStickInputControl Stick(string name, System.Action<NGStickInputControl> setFields = null)
	{
		return Scene.Place<NGStickInputControl>(name, stick =>
		{
			// The knob must be a child of the stick, since tests read its local position as the
			// stick's offset.
			stick.foregroundObject = new GameObject("Knob");
			stick.foregroundObject.transform.parent = stick.transform;
			stick.backgroundSprite = stick.gameObject.AddComponent<UISprite>();
			stick.foregroundSprite = stick.foregroundObject.AddComponent<UISprite>();
			// Drag offsets are clamped to this radius and divided by it before the sensitivity
			// curve.
			stick.stickActiveRadius = 50.0f;
			if (setFields != null)
				setFields(stick);
		});
	}

	/// <summary>
	/// A button with its background, both overlays and a flash, released 0.25 s after a press.
	/// </summary>
	static NGButtonInputControl Button(string name, System.Action<NGButtonInputControl> setFields = null)
	{
		return Scene.Place<NGButtonInputControl>(name, button =>
		{
			button.backgroundSprite = button.gameObject.AddComponent<UISprite>();
			button.coolDownOverlay = new GameObject("CoolDown").AddComponent<UIFilledSprite>();
			button.exclusiveOverlay = new GameObject("Exclusive").AddComponent<UIFilledSprite>();
			button.flashController = button.gameObject.AddComponent<ControlStateController>();
			button.releaseTimeOut = 0.25f;
			if (setFields != null)
				setFields(button);
		});
	}

	static StickInput Pad(string name, NGStickInputControl[] sticks, NGButtonInputControl[] primary = null, NGButtonInputControl[] secondary = null)
	{
		StickInput pad = Scene.Place<StickInput>(name, p =>
		{
			p.sticks = sticks;
			// Missing button sets become empty arrays, so the list built below never holds null.
			p.buttonsPrimary = primary ?? new NGButtonInputControl[0];
			p.buttonsSecondary = secondary ?? new NGButtonInputControl[0];
		});
		// After placement every control is moved under the pad, so they are its children while it
		// runs.
		List<StickInputComponent> controls = new List<StickInputComponent>(pad.sticks);
		controls.AddRange(pad.buttonsPrimary);
		controls.AddRange(pad.buttonsSecondary);
		foreach (StickInputComponent control in controls)
			control.transform.parent = pad.transform;
		return pad;
	}

	static void Press(Component control, bool down)
	{
		// SendMessage calls OnPress on every component of the control's object, as the UI would.
		control.gameObject.SendMessage("OnPress", down);
	}

	/// <summary>
	/// Presses the stick and drags the knob from the centre by delta.
	/// </summary>
	static void Drag(NGStickInputControl stick, Vector2 delta)
	{
		Press(stick, true);
		// Deltas add to the current knob offset; a second drag continues from where the first left
		// off.
		stick.gameObject.SendMessage("OnDrag", delta);
	}

	/// <summary>
	/// An actor with a laser whose beam shows while it attacks.
	/// </summary>
	static LaserDamageBehavior Laser(Actor actor)
	{
		return Scene.Place<LaserDamageBehavior>("Laser", laser =>
		{
			// The beam is a LineRenderer child of the laser, and the laser sits under the actor
			// that owns it.
			new GameObject("Beam").AddComponent<LineRenderer>().transform.parent = laser.transform;
			laser.transform.parent = actor.transform;
			laser.owner = actor.gameObject;
		});
	}

	static bool Beam(LaserDamageBehavior laser)
	{
		// Counts the beam as shown when the child LineRenderer is enabled.
		return laser.GetComponentInChildren<LineRenderer>().enabled;
	}

	// ---- NGStickInputControl ----

	[Fact]
	public void DraggingMovesTheKnobWithinItsRadiusAndReleasingCentresIt()
	{
		// The curve maps input length 0..1 to 0..0.5. Drag (15, 20) has length 25, or 0.5 of the
		// radius; the curve gives 0.25 along (0.6, 0.8) = (0.15, 0.2). Adding (45, 60) gives (60,
		// 80), length 100, clamped to (30, 40), or 1.0, which the curve turns into (0.3, 0.4).
		NGStickInputControl stick = Stick("Move", s => s.sensitivityCurve = AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 0.5f));
		Transform knob = stick.foregroundObject.transform;
		EngineHost.Step(Frame);
		// After the first step the knob sprite rests at the palette's foreground alpha.
		Assert.Equal(Palette.StickForegroundAlpha, stick.foregroundSprite.alpha);

		Drag(stick, new Vector2(15.0f, 20.0f));
		Assert.True(new Vector3(15.0f, 20.0f, -2.0f) == knob.localPosition);
		Assert.True(new Vector2(0.15f, 0.2f) == stick.finalVector);
		stick.gameObject.SendMessage("OnDrag", new Vector2(45.0f, 60.0f));
		EngineHost.Step(Frame);
		Assert.True(new Vector3(30.0f, 40.0f, -2.0f) == knob.localPosition);
		Assert.True(new Vector2(0.3f, 0.4f) == stick.finalVector);
		Assert.True(stick.isPressed);

		// Releasing centres the knob (z stays -2) and zeroes the vector.
		Press(stick, false);
		Assert.False(stick.isPressed);
		Assert.True(new Vector3(0.0f, 0.0f, -2.0f) == knob.localPosition);
		Assert.True(Vector2.zero == stick.finalVector);
	}

	[Fact]
	public void KeysAndTheGamepadDriveTheStickAndKeyboardSticksIgnoreTheGamepad()
	{
		// Three sticks: WASD and the arrows read keys, and the third reads controller 1's s2 axes;
		// s1x = 1 shows up in none of them.
		NGStickInputControl wasd = Stick("Move", s => s.keyboardControl = NGStickInputControl.KeyboardControl.WASD);
		NGStickInputControl arrows = Stick("Fire", s => s.keyboardControl = NGStickInputControl.KeyboardControl.Arrows);
		NGStickInputControl gamepad = Stick("Pad", s => s.controllerIndex = 1);
		Controls.GamepadUsed = ControlSchemeGamepad.PS4;
		EngineHost.SetAxis("s1x", 1.0f);
		EngineHost.SetAxis("s2x", 0.5f);
		EngineHost.SetAxis("s2y", -0.5f);
		EngineHost.SetKey(KeyCode.W, true);
		EngineHost.SetKey(KeyCode.A, true);
		EngineHost.SetKey(KeyCode.DownArrow, true);
		EngineHost.Step(Frame);

		// W+A gives (-1, 1); the vector is normalised to length 1, d = √0.5, while the knob sits
		// at (-1, 1) × 50 without clamping.
		float d = Mathf.Sqrt(0.5f);
		Assert.True(new Vector2(-d, d) == wasd.finalVector);
		Assert.True(new Vector3(-50.0f, 50.0f, 0.0f) == wasd.foregroundObject.transform.localPosition);
		Assert.True(new Vector2(0.0f, -1.0f) == arrows.finalVector);
		// Axes (0.5, -0.5) pass through unchanged, and the knob moves by them times radius 50:
		// (25, -25).
		Assert.True(new Vector2(0.5f, -0.5f) == gamepad.finalVector);
		Assert.True(new Vector3(25.0f, -25.0f, 0.0f) == gamepad.foregroundObject.transform.localPosition);

		EngineHost.SetKey(KeyCode.W, false);
		EngineHost.SetKey(KeyCode.A, false);
		EngineHost.Step(Frame);
		// With no keys held the vector is zero and the knob goes back to z -2.
		Assert.True(Vector2.zero == wasd.finalVector);
		Assert.True(new Vector3(0.0f, 0.0f, -2.0f) == wasd.foregroundObject.transform.localPosition);
	}

	[Fact]
	public void GamepadMovementNeedsAnEmbeddedButtonHeldAndAMissingControllerKeepsTheLastVector()
	{
		NGButtonInputControl fire = Button("FireButton");
		// The stick moves only while one of its embedded buttons is pressed.
		NGStickInputControl stick = Stick("Fire", s => { s.controllerIndex = 1; s.embeddedButtons = new[] { fire }; });
		Controls.GamepadUsed = ControlSchemeGamepad.ModernJoysticks;
		EngineHost.SetAxis("s2x", 1.0f);
		EngineHost.Step(Frame);
		Assert.True(Vector2.zero == stick.finalVector);

		Press(fire, true);
		EngineHost.Step(Frame);
		Assert.True(new Vector2(1.0f, 0.0f) == stick.finalVector);

		// An index one past the last controller makes the stick skip the update, so (1, 0) stays
		// even with the axis back at 0.
		stick.controllerIndex = PlatformController.Controllers.Length;
		EngineHost.SetAxis("s2x", 0.0f);
		EngineHost.Step(Frame);
		Assert.True(new Vector2(1.0f, 0.0f) == stick.finalVector);
	}

	// ---- NGButtonInputControl ----

	[Fact]
	public void PressAndReleaseRecolourTheButtonAndItsKeysPressItUntilTheTimeOut()
	{
		// Holding S presses the button, but the 0.25 s time-out releases it after two steps
		// although the key stays down.
		NGButtonInputControl button = Button("Swap", b => { b.primaryKey = KeyCode.L; b.secondaryKey = KeyCode.S; });
		Press(button, true);
		Assert.True(button.isPressed);
		Assert.Equal(Palette.BackgroundB, button.backgroundSprite.color);
		Press(button, false);
		Assert.False(button.isPressed);
		Assert.Equal(Palette.BackgroundA, button.backgroundSprite.color);

		EngineHost.SetKey(KeyCode.S, true);
		List<bool> held = new List<bool>();
		for (int i = 0; i < 4; i++)
		{
			EngineHost.Step(Frame);
			held.Add(button.isPressed);
		}
		Assert.Equal(new[] { true, true, false, false }, held);
		Assert.Equal(Palette.BackgroundA, button.backgroundSprite.color);
	}

	[Fact]
	public void CoolDownAndExclusiveOverlaysFillOverTimeThenHide()
	{
		NGButtonInputControl button = Button("Special");
		// The cool-down overlay starts at fill 0.5 and the exclusive overlay, 0.25 of 0.25, at
		// 1.0.
		button.CoolDownTime = 0.5f;
		button.CoolDownTotal = 50.0f;
		button.ExclusiveTime = 0.25f;
		button.ExclusiveTotal = 0.25f;
		Assert.Equal(0.5f, button.coolDownOverlay.fillAmount);
		Assert.Equal(Palette.TextGrayA, button.coolDownOverlay.color);
		Assert.Equal(1.0f, button.exclusiveOverlay.fillAmount);

		// A hidden overlay counts as -1.
		List<float> fills = new List<float>();
		for (int i = 0; i < 5; i++)
		{
			EngineHost.Step(Frame);
			fills.Add(button.coolDownOverlay.enabled ? button.coolDownOverlay.fillAmount : -1.0f);
			fills.Add(button.exclusiveOverlay.enabled ? button.exclusiveOverlay.fillAmount : -1.0f);
		}
		// Pairs per step are (cool-down, exclusive): (0, 0), (0.25, 0.5), (0.5, hidden), (0.75,
		// hidden), (hidden, hidden). So the 0.25 s exclusive overlay hides after two steps and the
		// 0.5 s cool-down after four.
		Assert.Equal(new[] { 0.0f, 0.0f, 0.25f, 0.5f, 0.5f, -1.0f, 0.75f, -1.0f, -1.0f, -1.0f }, fills);
	}

	// ---- StickInput ----

	[Fact]
	public void ListenersHearTheFirstTwoSticksAndFourButtonsOfEachSetUntilRemoved()
	{
		// Only the first two sticks are wired; pressing the third is never heard.
		NGStickInputControl[] sticks = { Stick("Move"), Stick("Fire"), Stick("Spare") };
		sticks[1].eventType = StickInput.InputEvent.Shooting;
		NGButtonInputControl[] primary = new NGButtonInputControl[5];
		for (int i = 0; i < primary.Length; i++)
			primary[i] = Button("Shoot" + i, b => b.eventType = StickInput.InputEvent.ShootButton0 + i);
		NGButtonInputControl[] secondary = { Button("Swap", b => b.eventType = StickInput.InputEvent.WeaponSwap) };
		StickInput pad = Pad("PlayerInput", sticks, primary, secondary);
		List<string> heard = new List<string>();
		// Records event, direction, and whether the event came from another pad.
		StickInput.OnStateChange listener = (eventType, isPressed, input) => heard.Add(eventType + (isPressed ? " down" : " up") + (input == pad ? "" : " elsewhere"));
		pad.AddInputEventListener(listener);

		Press(sticks[1], true);
		// The Shooting stick is heard but does not make the pad active; the Movement stick does,
		// and releasing it clears it.
		Assert.False(pad.active);
		Press(sticks[0], true);
		Assert.True(pad.active);
		Press(sticks[2], true);
		Press(primary[3], true);
		Press(primary[4], true);
		Press(secondary[0], true);
		Press(secondary[0], false);
		// A second release of an already released button reports nothing more.
		Press(secondary[0], false);
		// After removal the listener hears nothing, yet the pad still tracks its active state.
		pad.RemoveInputEventListener(listener);
		Press(sticks[0], false);
		Assert.False(pad.active);

		Assert.Equal(new[] { "Shooting down", "Movement down", "ShootButton3 down", "WeaponSwap down", "WeaponSwap up" }, heard);
	}

	[Fact]
	public void CoolDownsActiveFlagsFlashAndShootColourReachTheirButtons()
	{
		NGButtonInputControl[] primary = new NGButtonInputControl[5];
		for (int i = 0; i < primary.Length; i++)
			primary[i] = Button("Shoot" + i, b => b.flashController.currentState = 2);
		NGButtonInputControl[] secondary = { Button("Swap") };
		StickInput pad = Pad("PlayerInput", new NGStickInputControl[0], primary, secondary);

		pad.SetShootColor(Color.red);
		pad.ResetFlash();
		pad.SetPrimaryButtonCoolDown(2, 1.0f, 40.0f);
		Press(secondary[0], true);
		// Deactivating the secondary button releases it, though it was pressed above.
		pad.SetSecondaryButtonActive(0, false);
		pad.SetPrimaryButtonActive(1, false);
		// Half a second passes, so the 1.0 s cool-down on button 2 is still showing.
		EngineHost.Run(0.5f, Frame);

		for (int i = 0; i < 4; i++)
		{
			// The shoot colour reaches the first four buttons except the deactivated button 1; the
			// fifth keeps BackgroundA.
			Assert.Equal(i == 1 ? Palette.BackgroundA : Color.red, primary[i].backgroundSprite.color);
			Assert.Equal(0, primary[i].flashController.currentState);
		}
		Assert.Equal(Palette.BackgroundA, primary[4].backgroundSprite.color);
		Assert.Equal(2, primary[4].flashController.currentState);
		Assert.True(primary[2].coolDownOverlay.enabled);
		Assert.False(primary[3].coolDownOverlay.enabled);
		Assert.False(primary[1].gameObject.activeSelf);
		Assert.False(secondary[0].isPressed);

		// Exclusive time fills the fifth button's overlay to 1.0 and shows it.
		pad.SetButtonExclusive(0.5f);
		Assert.Equal(1.0f, primary[4].exclusiveOverlay.fillAmount);
		Assert.True(primary[4].exclusiveOverlay.enabled);
	}

	// ---- The controllers ----

	[Fact]
	public void TheShootControllerAttacksAlongTheFireStickWhileItIsHeldAndStopsOnRelease()
	{
		NGStickInputControl stick = Stick("Fire");
		// The pad is given the shoot input name; the controller is never handed the pad, so the
		// name is what links them.
		StickInput pad = Pad(InGameGUI.shootInputName, new[] { stick });
		Actor hero = new GameObject("Hero").AddComponent<Actor>();
		LaserDamageBehavior laser = Laser(hero);
		Scene.Place<StickInputShootController>("Trigger", c =>
		{
			c.transform.parent = hero.transform;
			c.shootingInterace = laser;
		});
		EngineHost.Step(Frame);
		Assert.False(Beam(laser));

		Drag(stick, new Vector2(30.0f, 40.0f));
		EngineHost.Step(Frame);
		Assert.True(Beam(laser));
		// Drag (30, 40) aims along stick x as world x and stick y as world z, normalised: (0.6, 0,
		// 0.8); the laser turns to face it.
		Assert.True(new Vector3(0.6f, 0.0f, 0.8f) == pad.GlobalAimDirection);
		Assert.True(new Vector3(0.6f, 0.0f, 0.8f) == laser.transform.forward);

		Press(stick, false);
		EngineHost.Step(Frame);
		Assert.False(Beam(laser));
	}

	[Fact]
	public void AFriendlyShooterAttacksEveryFrameWithTheStickAtRest()
	{
		Pad(InGameGUI.shootInputName, new[] { Stick("Fire") });
		Actor hero = new GameObject("Hero").AddComponent<Actor>();
		// A friendly actor with its laser stopped starts firing on the first step without the
		// stick being touched.
		hero.AttackAlignment = Alignment.Friendly;
		LaserDamageBehavior laser = Laser(hero);
		laser.StopAttacking();
		Scene.Place<StickInputShootController>("Trigger", c =>
		{
			c.transform.parent = hero.transform;
			c.shootingInterace = laser;
		});
		EngineHost.Step(Frame);
		Assert.True(Beam(laser));
	}

	/// <summary>
	/// A turret under a mount at the angles, with speeds that move it 10 degrees a frame, pitch
	/// within 5..45 and heading within 35 of the start; sticks 0 and 1 of the player's pad run from
	/// WASD and the arrows.
	/// </summary>
	static Transform Turret(Vector3 mountAngles)
	{
		NGStickInputControl turn = Stick("Turn", s => s.keyboardControl = NGStickInputControl.KeyboardControl.WASD);
		NGStickInputControl pitch = Stick("Pitch", s => s.keyboardControl = NGStickInputControl.KeyboardControl.Arrows);
		StickInput pad = Pad("PlayerInput", new[] { turn, pitch });
		Scene.Place<GameplayManager>("Gameplay", m => m.playerStickInput = pad);
		Transform mount = new GameObject("Mount").transform;
		mount.eulerAngles = mountAngles;
		Scene.Place<StickInputTurretMovementController>("Turret", t =>
		{
			t.transform.parent = mount;
			t.movementScale = 2.0f;
			t.turretRotSpeed = 40.0f;
			t.turretPitchSpeed = 40.0f;
			t.turretPitchMin = 5.0f;
			t.turretPitchMax = 45.0f;
			// Speeds and scale give 10 degrees a step, so eight steps (1 s) would turn 80 degrees
			// if nothing limited them.
			t.turretHeadingMax = 35.0f;
		});
		return mount;
	}

	[Fact]
	public void TheTurretPitchesWithinItsLimitsAndTurnsNoFurtherThanItsHeadingMax()
	{
		Transform mount = Turret(new Vector3(20.0f, 0.0f, 0.0f));
		EngineHost.SetKey(KeyCode.D, true);
		EngineHost.SetKey(KeyCode.DownArrow, true);
		// Eight steps of D and Down leave pitch at 40 and heading at 330 (-30); the end values
		// come from the limits, not the 80 degrees the speed allows.
		EngineHost.Run(1.0f, Frame);
		Assert.Equal(40.0f, mount.eulerAngles.x, 3);
		Assert.Equal(330.0f, mount.eulerAngles.z, 3);

		EngineHost.SetKey(KeyCode.D, false);
		EngineHost.SetKey(KeyCode.DownArrow, false);
		EngineHost.SetKey(KeyCode.UpArrow, true);
		EngineHost.SetKey(KeyCode.A, true);
		// Sixteen steps of Up and A bring pitch to 10 and heading to 30.
		EngineHost.Run(2.0f, Frame);
		Assert.Equal(10.0f, mount.eulerAngles.x, 3);
		Assert.Equal(30.0f, mount.eulerAngles.z, 3);
	}

	[Fact]
	public void AHeadingWindowPastThreeSixtyWrapsToo()
	{
		// Heading starts at 350, and eight steps of A end at 20, so the heading window crosses
		// 360.
		Transform mount = Turret(new Vector3(20.0f, 0.0f, 350.0f));
		EngineHost.SetKey(KeyCode.A, true);
		EngineHost.Run(1.0f, Frame);
		Assert.Equal(20.0f, mount.eulerAngles.z, 3);
	}

	[Fact]
	public void TheTurretShootsWhileItsPadIsHeldAndIdlesOtherwise()
	{
		NGStickInputControl stick = Stick("Fire");
		Pad(InGameGUI.shootInputName, new[] { stick });
		Pad(InGameGUI.buildInputName, new[] { Stick("Build") });
		Actor hero = new GameObject("Hero").AddComponent<Actor>();
		StateController[] states = new StateController[2];
		LaserDamageBehavior[] lasers = new LaserDamageBehavior[2];
		for (int i = 0; i < 2; i++)
		{
			LaserDamageBehavior laser = lasers[i] = Laser(hero);
			StickInputTurretShootController turret = Scene.Place<StickInputTurretShootController>("Turret", t =>
			{
				// The test expects "ShootIn" to follow the shoot pad and "BuildIn" the build pad:
				// pressing the shoot stick moves only turret 0.
				t.inputPadName = i == 0 ? "ShootIn" : "BuildIn";
				t.shootStateName = "Shoot";
				t.idleStateName = "Idle";
				t.shootingInterace = laser;
				new GameObject("States").AddComponent<StateController>().transform.parent = t.transform;
			});
			states[i] = turret.GetComponentInChildren<StateController>();
			// States are set after placement: index 0 is Idle and index 1 is Shoot.
			states[i].states = new[] { new StateDetails { stateName = "Idle" }, new StateDetails { stateName = "Shoot" } };
		}
		EngineHost.Step(Frame);
		// The first step puts an untouched turret in Idle with its beam off.
		Assert.Equal(0, states[0].CurrentStateIndex);
		Assert.False(Beam(lasers[0]));

		Press(stick, true);
		EngineHost.Step(Frame);
		// While the shoot pad is held, turret 0 is in Shoot with its beam on; turret 1 stays idle.
		Assert.Equal(1, states[0].CurrentStateIndex);
		Assert.True(Beam(lasers[0]));
		Assert.Equal(0, states[1].CurrentStateIndex);
		Assert.False(Beam(lasers[1]));

		Press(stick, false);
		EngineHost.Step(Frame);
		Assert.Equal(0, states[0].CurrentStateIndex);
		Assert.False(Beam(lasers[0]));
	}
}
