/*
 * Exercises the level 1 tutorial. The first test walks every step, checking its text, highlights,
 * camera moves and button locks. Others check when requirement components complete, that the text
 * timer stops while the crash panel shows, that highlight and disable components never block a
 * step, and how the static Tutorial hooks reach the current step's components. Recorder logs each
 * hook it receives, so a test can add it to a step's component list and compare the log with the
 * expected order. NoTutorialOnLevel2 checks that the same hooks do no harm when there is no step.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests : SceneTest
{
	/// <summary>
	/// Finish marks the component done, which lets its step end on the next update.
	/// </summary>
	class Recorder : TutorialComponent
	{
		public List<string> got = new List<string>();
		public Recorder(TutorialStep step) : base(step) { }
		public void Finish() { isDone = true; }
		public override void UpdateStep() { got.Add("Update"); }
		public override void LeaveStep() { got.Add("Leave"); }
		public override void OnSwitchToPuzzle() { got.Add("Puzzle"); }
		public override void OnSwitchToGameplay() { got.Add("Gameplay"); }
		public override void ActionDone(Tutorial.Action a) { got.Add("Action " + a); }
		public override void ElementSelected(PlacerBehaviour.Element e, int d) { got.Add(e + " " + d); }
		public override void FanPlaced(GameObject t) { got.Add("Placed " + t.name); }
		public override void TextTopDisplayLabelClicked() { got.Add("Text"); }
		public override void CameraOneFingerMoved() { got.Add("One"); }
		public override void CameraTwoFingersMoved() { got.Add("Two"); }
		public override void ShipCrashed() { got.Add("Crashed"); }
		public override void PlacedFanSelected(GameObject t) { got.Add("Selected " + t.name); }
		public override void FanDeleted() { got.Add("Deleted"); }
	}

	static Tutorial Tut { get { return Part<Tutorial>("Tutorial"); } }
	static GameObject Go(string name) { return GameObject.Find(name); }
	static bool Glows(string button) { return Part<TweenColor>(button).enabled; }

	[Fact]
	public void Level1WalksItsStepsToTheEnd()
	{
		Start(1);
		Tutorial tut = Tut;
		GameObject arrow = tut.buttonArrow, hilight = tut.tileHilight, tileArrow = hilight.GetComponent<TileHilightBehaviour>().arrow;
		GameObject xTile = tut.xPlayTileHilight.gameObject, xControls = tut.xPlayControlHilight.gameObject;
		UILabel label = Part<UILabel>("TextLabel");
		UISprite character = Part<UISprite>("CharacterSprite");
		Transform rig = Go("CameraRig").transform;
		TutorialStep first = Tutorial.GetCurrentStep();
		Assert.Equal("Welcome! Bring every ship to the endpoint of its colour.", label.text);
		Assert.Equal("charbox_characters1", character.spriteName);
		Assert.True(Go("CloseButton").active);
		// At the start nothing is highlighted, and Play, Hint and the mode switch are locked.
		Assert.False(hilight.active || arrow.active || xTile.active || xControls.active);
		Assert.False(Part<BoxCollider>("PlayButton").enabled);
		Assert.False(Part<BoxCollider>("HintButton").enabled);
		Assert.True(Tutorial.IsModeSwitchDisabled());

		// The first step does not time out: after 3.5 s it is still current and only a text click
		// moves on. The text display sits at y -54 meanwhile.
		Run("wait 3.5");
		Assert.Same(first, Tutorial.GetCurrentStep());
		Assert.Equal(new Vector3(0, -54, 0), tut.textTopDisplay.transform.localPosition);
		Run("click TextTopDisplay", "frames 1");
		TutorialStep second = Tutorial.GetCurrentStep();
		Assert.NotSame(first, second);
		Assert.Equal("Welcome! Bring every ship to the endpoint of its colour.", label.text);
		// GetTile takes the row first, so (0, 0) is the spawn tile. The highlight floats 1.5 above
		// it, and the camera is sent there.
		Vector3 spawn = tut.grid.GetTile(0, 0).transform.position;
		Assert.True(hilight.active && tileArrow.active && xTile.active);
		Assert.Equal(spawn + new Vector3(0, 1.5f, 0), hilight.transform.position);
		Assert.Equal(spawn, xTile.transform.position);
		Assert.Equal(spawn, CameraController.smoothToPoint);
		Assert.True(tut.grid.GetTile(0, 0).GetComponentsInChildren<MeshRenderer>().All(r => r.enabled));
		// After 1 s the text changes and the rig has reached the spawn within 0.1.
		Run("wait 1");
		Assert.Equal("Your red ships take off here.", label.text);
		Assert.Equal("charbox_camera", character.spriteName);
		Assert.True(Vector3.Distance(rig.position, spawn) < 0.1f);
		Assert.False(CameraController.smoothToPointContinuously);

		// This step advances by itself within 3.2 s, to the endpoint at row 0, column 5. There the
		// camera follows continuously and the endpoint is tinted an even grey of at least 0.5.
		Run("wait 3.2");
		Assert.NotSame(second, Tutorial.GetCurrentStep());
		Vector3 endpoint = tut.grid.GetTile(0, 5).transform.position;
		Assert.True(hilight.active);
		Assert.False(tileArrow.active || xTile.active);
		Assert.Equal(endpoint + new Vector3(0, 1.5f, 0), hilight.transform.position);
		Assert.Equal(endpoint, CameraController.smoothToPoint);
		Assert.True(CameraController.smoothToPointContinuously);
		Material end = tut.grid.GetTile(0, 5).GetComponentInChildren<MeshRenderer>().material;
		Assert.True(end.color.r >= 0.5f && end.color.r == end.color.g && end.color.g == end.color.b);

		// Leaving the endpoint step clears the highlight and sets the endpoint material to plain
		// grey. Only the right fan button then glows, and the arrow moves onto the fan panel.
		Run("click TextTopDisplay", "frames 1");
		Assert.False(hilight.active);
		Assert.Equal(Color.gray, end.color);
		Assert.True(Glows("FanButtonRight") && arrow.active && xControls.active);
		Assert.False(Glows("FanButtonUp"));
		Assert.Same(tut.fanPanel.transform, arrow.transform.parent);
		Assert.Equal(new Vector3(70, 80, 0), arrow.GetComponent<TweenPosition>().from);
		Assert.True(Go("XPlayDPad").active && Go("XPlayCross") != null);
		Assert.Null(Go("XPlayCircle"));
		// Clicking the glowing button stops its glow.
		Run("click FanButtonRight");
		Assert.False(Glows("FanButtonRight"));

		Run("click TextTopDisplay", "frames 1");
		Assert.False(xControls.active);
		Assert.True(Glows("UndoButton") && arrow.active);
		Assert.Same(tut.undoPanel.transform, arrow.transform.parent);
		// The arrow points down (180) on the undo panel and up (0) on the mode panel.
		Assert.Equal(180, arrow.transform.eulerAngles.z, 2);

		Run("click TextTopDisplay", "frames 1");
		TutorialStep play = Tutorial.GetCurrentStep();
		Assert.False(Glows("UndoButton"));
		Assert.False(Tutorial.IsModeSwitchDisabled());
		Assert.True(Glows("PlayButton") && arrow.active && Part<BoxCollider>("PlayButton").enabled);
		Assert.Same(tut.modePanel.transform, arrow.transform.parent);
		Assert.Equal(0, arrow.transform.eulerAngles.z, 2);
		// The play step waits for Play itself: 5 s and a text click leave it current.
		Run("wait 5", "click TextTopDisplay", "frames 1");
		Assert.Same(play, Tutorial.GetCurrentStep());

		Run("click PlayButton", "frames 1");
		Assert.Equal(BaseBehaviour.State.Gameplay, BaseBehaviour.state);
		Assert.False(Glows("PlayButton"));
		Assert.True(Glows("PauseButton") && arrow.active);
		// Crash messages are held back only during the pause step. Pausing ends the tutorial,
		// leaving no current step.
		Assert.True(Tutorial.IsCrashMessageDisabled());
		Run("click PauseButton", "frames 1");
		Assert.Null(Tutorial.GetCurrentStep());
		Assert.False(arrow.active || Glows("PauseButton"));
		Assert.False(Tutorial.IsCrashMessageDisabled());
		// 1.6 s later the closing hint is shown and the text display has moved up to y 80.
		Run("wait 1.6");
		Assert.Equal("If a ship goes wrong, press pause and move your fans.", label.text);
		Assert.Equal(new Vector3(0, 80, 0), tut.textTopDisplay.transform.localPosition);
	}

	[Fact]
	public void RequirementsCompleteOnlyOnTheirEvent()
	{
		Start(1);
		GridBehavior grid = Tut.grid;
		TutorialStep step = new TutorialStep(Tut);
		ModeRequirementTC mode = new ModeRequirementTC(step, BaseBehaviour.State.Gameplay);
		// Each mode requirement completes only on the switch to its own mode. The opposite switch
		// leaves it incomplete.
		mode.OnSwitchToPuzzle();
		Assert.False(mode.HasCompleted());
		mode.OnSwitchToGameplay();
		Assert.True(mode.HasCompleted());
		mode = new ModeRequirementTC(step, BaseBehaviour.State.Puzzle);
		mode.OnSwitchToGameplay();
		Assert.False(mode.HasCompleted());
		mode.OnSwitchToPuzzle();
		Assert.True(mode.HasCompleted());

		// The requirement takes x then y, while GetTile takes the row first. So GetTile(2, 1)
		// misses and GetTile(1, 2) hits tile x 2, y 1.
		FanPlaceRequirementTC place = new FanPlaceRequirementTC(step, 2, 1);
		place.FanPlaced(grid.GetTile(2, 1));
		Assert.False(place.HasCompleted());
		place.FanPlaced(grid.GetTile(1, 2));
		Assert.True(place.HasCompleted());

		PlacedFanSelectRequirementTC select = new PlacedFanSelectRequirementTC(step, 2, 1);
		select.PlacedFanSelected(grid.GetTile(2, 1));
		Assert.False(select.HasCompleted());
		select.PlacedFanSelected(grid.GetTile(1, 2));
		Assert.True(select.HasCompleted());
		// With the extra true argument, a placed fan selected on any tile satisfies it.
		select = new PlacedFanSelectRequirementTC(step, 2, 1, true);
		select.PlacedFanSelected(grid.GetTile(4, 0));
		Assert.True(select.HasCompleted());

		FanDeletedRequirementTC deleted = new FanDeletedRequirementTC(step);
		// Placing a fan does not count as deleting one.
		deleted.FanPlaced(grid.GetTile(0, 0));
		Assert.False(deleted.HasCompleted());
		deleted.FanDeleted();
		Assert.True(deleted.HasCompleted());

		LevelDoneRequirementTC done = new LevelDoneRequirementTC(step);
		done.UpdateStep();
		Assert.False(done.HasCompleted());
		GridBehavior.levelDone = true;
		// Setting levelDone is not enough on its own. The requirement sees it only on its next
		// UpdateStep.
		Assert.False(done.HasCompleted());
		done.UpdateStep();
		Assert.True(done.HasCompleted());
	}

	[Fact]
	public void TextStepTimerHoldsWhileCrashPanelShows()
	{
		Start(1);
		TutorialStep first = Tutorial.GetCurrentStep();
		CameraController.OnShipGoneWrong(Vector3.zero, MovementBehaviour.CrashType.Mountain, TileInfo.ElementColor.Red);
		Run("frames 1");
		Assert.True(CrashPanel.isActive);
		// Six seconds under the panel leave the first step current, so time under the panel does
		// not count. After the click the step changes between 3.8 s and 4.1 s.
		Run("wait 6");
		Assert.Same(first, Tutorial.GetCurrentStep());
		Run("click CrashPanel", "wait 3.8");
		Assert.Same(first, Tutorial.GetCurrentStep());
		Run("wait 0.3");
		Assert.NotSame(first, Tutorial.GetCurrentStep());
	}

	[Fact]
	public void HilightsNeverBlockAndFanGlowClearsOnItsButton()
	{
		Start(1);
		TutorialStep step = new TutorialStep(Tut);
		// Direction 2 matches the FanButtonDown button checked below.
		step.elementToHilight = PlacerBehaviour.Element.Fan;
		step.directionToHilight = 2;
		step.tileToHilightX = 3;
		step.tileToHilightY = 2;
		// With the third argument false, the glow stays after a matching selection. With true it
		// is cleared, but only for the matching direction, and the sprite returns to the tween's
		// start colour.
		FanButtonHilightTC keep = new FanButtonHilightTC(step, false, false);
		FanButtonHilightTC hide = new FanButtonHilightTC(step, false, true);
		keep.EnterStep();
		keep.ElementSelected(PlacerBehaviour.Element.Fan, 2);
		Assert.True(Glows("FanButtonDown"));
		// With these arguments neither component shows the button arrow.
		Assert.False(Tut.buttonArrow.active);
		hide.EnterStep();
		hide.ElementSelected(PlacerBehaviour.Element.Fan, 1);
		Assert.True(Glows("FanButtonDown"));
		hide.ElementSelected(PlacerBehaviour.Element.Fan, 2);
		Assert.False(Glows("FanButtonDown"));
		Assert.Equal(Part<TweenColor>("FanButtonDown").from, Part<UISprite>("FanButtonDownSprite").color);

		// Construction alone disables the undo button and its sprite. No EnterStep call is needed.
		new UndoButtonDisableTC(step);
		Assert.False(Part<BoxCollider>("UndoButton").enabled || Part<UISprite>("UndoButtonSprite").enabled);
		Assert.True(Tutorial.undoButtonDisabled);

		TutorialComponent[] parts = {
			keep, hide, new TileHilightTC(step), new SmoothCameraToPointTC(step), new GameObjectShowHideTC(step, Go("Billboard")),
			new TextTopDisplayTC(step, "x"), new ModeButtonHilightTC(step, "PauseButton"), new UndoAndHintsButtonHilightTC(step),
			new XperiaButtonHilightTC(step), new PlayModeDisableTC(step), new HintsButtonDisableTC(step), new UndoButtonDisableTC(step) };
		// Every highlight and disable component reports completed at once, so none of them can
		// hold up a step.
		Assert.All(parts, c => Assert.True(c.HasCompleted()));
	}

	[Fact]
	public void HooksReachTheCurrentStep()
	{
		Start(1);
		Recorder r = new Recorder(Tutorial.GetCurrentStep());
		Tutorial.GetCurrentStep().components.Add(r);
		// The text click gives "Text" and the left fan button gives element Fan with direction 3.
		// The two frames give two "Update" entries.
		Run("click TextTopDisplay", "click FanButtonLeft", "frames 2");
		Resetter.OnSwitchToGameplay();
		Resetter.OnSwitchToPuzzle();
		GameObject tile = Tut.grid.GetTile(1, 2);
		Tutorial.FanPlaced(tile);
		Tutorial.FanDeleted();
		Tutorial.PlacedFanSelected(tile);
		Tutorial.ShipCrashed();
		Tutorial.ActionDone(Tutorial.Action.Hint);
		Tutorial.CameraOneFingerMoved();
		Tutorial.CameraTwoFingersMoved();
		// The tile was fetched as GetTile(1, 2), but its name reads x then y, hence "Tile 2,1".
		Assert.Equal(new[] { "Text", "Fan 3", "Update", "Update", "Gameplay", "Puzzle", "Placed Tile 2,1", "Deleted",
			"Selected Tile 2,1", "Crashed", "Action Hint", "One", "Two" }, r.got);
		TutorialStep first = Tutorial.GetCurrentStep();
		r.got.Clear();
		// After Finish, one frame gives a last Update and then Leave, and the step changes. Later
		// hooks no longer reach the recorder, so its log stays at two entries.
		r.Finish();
		Run("frames 1");
		Assert.Equal(new[] { "Update", "Leave" }, r.got);
		Assert.NotSame(first, Tutorial.GetCurrentStep());
		Tutorial.FanDeleted();
		Assert.Equal(2, r.got.Count);
	}

	[Fact]
	public void NoTutorialOnLevel2()
	{
		Start(2);
		Assert.Null(Tutorial.GetCurrentStep());
		Assert.False(Tutorial.IsModeSwitchDisabled() || Tutorial.IsCrashMessageDisabled());
		// With no current step these hooks do nothing. Afterwards the fan and Play buttons still
		// work, and a ship crash shows the panel.
		Tutorial.TextTopDisplayLabelClicked();
		Tutorial.FanPlaced(Tut.grid.GetTile(0, 0));
		Tutorial.FanDeleted();
		Tutorial.ActionDone(Tutorial.Action.Undo);
		Run("click FanButtonUp", "click PlayButton", "frames 1");
		Assert.Equal(BaseBehaviour.State.Gameplay, BaseBehaviour.state);
		CameraController.OnShipGoneWrong(Vector3.zero, MovementBehaviour.CrashType.Ship, TileInfo.ElementColor.Blue);
		Run("frames 1");
		Assert.True(CrashPanel.isActive);
	}
}
