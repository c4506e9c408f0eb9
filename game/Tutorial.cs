/*
 * Steps through the tutorial of the level being loaded, held as a list of TutorialStep built by
 * CreateSteps, where only level 1 has any steps. One static field, running, points at the tutorial
 * whose step is live. Through it, the static hooks the rest of the game calls, and the
 * IsModeSwitchDisabled and IsCrashMessageDisabled queries, reach the current step without holding
 * a reference. Awake clears the static state, Start builds the steps, hides the shared objects and
 * enters step 0, and Update moves on once a step has completed. After the last step, running is
 * null and every hook does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the steps of the loaded level's tutorial: enters a step, updates it every frame and, once
/// every component has completed, leaves it and enters the next. Every event hook is handed on to
/// the current step's components.
/// </summary>
public class Tutorial : BaseBehaviour
{
	public enum Action { Undo, Hint }

	/// <summary>
	/// Static, so it outlives a scene load; Awake sets it back to false for each new tutorial.
	/// </summary>
	public static bool undoButtonDisabled;

	public GameObject buttonArrow;
	public GameObject fanPanel;
	public GameObject modePanel;
	public GameObject undoPanel;
	public GameObject textTopDisplay;
	public GameObject tileHilight;
	public GridBehavior grid;
	public XPlayTileHilight xPlayTileHilight;
	public XPlayTutorialControlHilight xPlayControlHilight;

	// The tutorial whose step is running; null when there is none.
	private static Tutorial running;

	private List<TutorialStep> steps;
	/// <summary>
	/// Index into steps: -1 before the first step is entered, and it reaches steps.Count only at
	/// the moment running is cleared.
	/// </summary>
	private int currentStep;

	void Awake()
	{
		undoButtonDisabled = false;
		running = null;
	}

	protected override void Start()
	{
		base.Start();

		// Built while the objects they look up are still shown.
		steps = CreateSteps(GridBehavior.levelToLoad);

		buttonArrow.SetActiveRecursively(false);
		textTopDisplay.SetActiveRecursively(false);
		tileHilight.SetActiveRecursively(false);
		xPlayTileHilight.gameObject.SetActiveRecursively(false);
		xPlayControlHilight.Hide();

		running = this;
		// Starting at -1 makes EnterNextStep's increment land on step 0. A level with no steps
		// hits 0 >= 0 there, so running is cleared at once and the tutorial stays idle.
		currentStep = -1;
		EnterNextStep();
	}

	protected override void Update()
	{
		base.Update();

		TutorialStep step = GetCurrentStep();
		if (step == null)
			return;
		HandOn(c => c.UpdateStep());

		// Completion is checked in the same frame, after UpdateStep. LeaveStep is handed on before
		// EnterNextStep because HandOn always reaches whichever step is current at the call.
		if (step.HasCompleted())
		{
			HandOn(c => c.LeaveStep());
			EnterNextStep();
		}
	}

	private void EnterNextStep()
	{
		currentStep++;
		if (currentStep >= steps.Count)
		{
			running = null;
			return;
		}
		HandOn(c => c.EnterStep());
	}

	public static TutorialStep GetCurrentStep()
	{
		// While running is set, currentStep stays within 0 to steps.Count - 1, because
		// EnterNextStep clears running before an index past the end can be read.
		return running == null ? null : running.steps[running.currentStep];
	}

	public static bool IsModeSwitchDisabled()
	{
		TutorialStep step = GetCurrentStep();
		return step != null && step.modeSwitchDisabled;
	}

	public static bool IsCrashMessageDisabled()
	{
		TutorialStep step = GetCurrentStep();
		return step != null && step.crashMessageDisabled;
	}

	private static void HandOn(System.Action<TutorialComponent> hook)
	{
		TutorialStep step = GetCurrentStep();
		if (step == null)
			return;
		foreach (TutorialComponent component in step.components)
			hook(component);
	}

	public override void OnSwitchToPuzzle() { HandOn(c => c.OnSwitchToPuzzle()); }
	public override void OnSwitchToGameplay() { HandOn(c => c.OnSwitchToGameplay()); }

	public static void ActionDone(Action action) { HandOn(c => c.ActionDone(action)); }
	public static void ElementSelected(PlacerBehaviour.Element element, int direction) { HandOn(c => c.ElementSelected(element, direction)); }
	public static void FanPlaced(GameObject tile) { HandOn(c => c.FanPlaced(tile)); }
	public static void TextTopDisplayLabelClicked() { HandOn(c => c.TextTopDisplayLabelClicked()); }
	public static void CameraOneFingerMoved() { HandOn(c => c.CameraOneFingerMoved()); }
	public static void CameraTwoFingersMoved() { HandOn(c => c.CameraTwoFingersMoved()); }
	public static void ShipCrashed() { HandOn(c => c.ShipCrashed()); }
	public static void PlacedFanSelected(GameObject tile) { HandOn(c => c.PlacedFanSelected(tile)); }
	public static void FanDeleted() { HandOn(c => c.FanDeleted()); }

	void OnDrawGizmos() { HandOn(c => c.OnDrawGizmos()); }

	public override void OnDestroy()
	{
		base.OnDestroy();
		// Only the running instance clears the field, so destroying some other Tutorial leaves the
		// running one's steps in place.
		if (running == this)
			running = null;
	}

	private TutorialStep AddStep(List<TutorialStep> list)
	{
		TutorialStep step = new TutorialStep(this);
		list.Add(step);
		return step;
	}

	/// <summary>
	/// The steps of the level's tutorial; a level without one gets none.
	/// </summary>
	private List<TutorialStep> CreateSteps(int level)
	{
		List<TutorialStep> list = new List<TutorialStep>();
		if (level != 1)
			return list;

		// The mode buttons and the hints stay locked until the tutorial hands them over.
		TutorialStep step = AddStep(list);
		step.modeSwitchDisabled = true;
		step.components.Add(new PlayModeDisableTC(step));
		step.components.Add(new HintsButtonDisableTC(step));
		step.components.Add(new TextTopDisplayClickedOrTimeoutRequirementTC(step));
		step.components.Add(new TextTopDisplayTC(step, "Welcome! Bring every ship to the endpoint of its colour.", TextTopDisplayTC.CHARBOX_SPRITE_CHARS1));

		// The red ship spawn, top left.
		step = AddStep(list);
		step.modeSwitchDisabled = true;
		step.tileToHilightX = 0;
		step.tileToHilightY = 0;
		step.components.Add(new TileHilightTC(step, true, true));
		step.components.Add(new SmoothCameraToPointTC(step));
		step.components.Add(new GameObjectShowHideTC(step, xPlayTileHilight.gameObject));
		step.components.Add(new TextTopDisplayClickedOrTimeoutRequirementTC(step));
		step.components.Add(new TextTopDisplayTC(step, "Your red ships take off here.", TextTopDisplayTC.CHARBOX_SPRITE_CAMERA));

		// The red endpoint, top right.
		step = AddStep(list);
		step.modeSwitchDisabled = true;
		step.tileToHilightX = 5;
		step.tileToHilightY = 0;
		step.components.Add(new TileHilightTC(step));
		step.components.Add(new SmoothCameraToPointTC(step));
		step.components.Add(new TextTopDisplayClickedOrTimeoutRequirementTC(step));
		step.components.Add(new TextTopDisplayTC(step, "They have to land on this red endpoint.", TextTopDisplayTC.CHARBOX_SPRITE_CAMERA));

		step = AddStep(list);
		step.modeSwitchDisabled = true;
		step.elementToHilight = PlacerBehaviour.Element.Fan;
		// Direction 1 matches FanButtonRight, the second of GameScene's fan buttons, whose
		// direction is 1.
		step.directionToHilight = 1;
		step.components.Add(new FanButtonHilightTC(step, true, true));
		step.components.Add(new XperiaButtonHilightTC(step, XPlayTutorialControlHilight.Button.DPad, XPlayTutorialControlHilight.Button.Cross));
		step.components.Add(new TextTopDisplayClickedOrTimeoutRequirementTC(step));
		step.components.Add(new TextTopDisplayTC(step, "Fans turn the ships. Pick one here, then put it on a tile."));

		step = AddStep(list);
		step.modeSwitchDisabled = true;
		step.components.Add(new UndoAndHintsButtonHilightTC(step));
		step.components.Add(new TextTopDisplayClickedOrTimeoutRequirementTC(step));
		step.components.Add(new TextTopDisplayTC(step, "A fan in the wrong place? Undo it here."));

		step = AddStep(list);
		// The first step that leaves modeSwitchDisabled false, so from here IsModeSwitchDisabled
		// returns false.
		step.components.Add(new ModeButtonHilightTC(step, "PlayButton"));
		step.components.Add(new ModeRequirementTC(step, BaseBehaviour.State.Gameplay));
		step.components.Add(new TextTopDisplayTC(step, "Press play to launch the ships."));

		// Crashes are explained here rather than by the crash panel.
		step = AddStep(list);
		// Only this last step sets crashMessageDisabled, so IsCrashMessageDisabled is false again
		// once it completes and running is cleared.
		step.crashMessageDisabled = true;
		step.components.Add(new ModeButtonHilightTC(step, "PauseButton"));
		step.components.Add(new ModeRequirementTC(step, BaseBehaviour.State.Puzzle));
		step.components.Add(new TextTopDisplayTC(step, "If a ship goes wrong, press pause and move your fans."));

		return list;
	}
}
