/*
 * Drives a loaded level through scripted clicks, key presses, waits and frame steps, then checks
 * how the camera controller handles the puzzle and gameplay modes, fast forward, the pause menu,
 * quitting, crash reactions, the level 1 lock and the hint toggle. Each test queues commands with
 * Run and reads scene objects back through Go and Part. Several tests set static flags such as
 * InputHandlerBehaviour.inputIsMoving, Application.platform or XperiaPlayDevice.gamepadSlidOpen by
 * hand between commands, so each expectation depends on where that assignment falls in the
 * sequence.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CameraControllerTests : SceneTest
{
	/// <summary>
	/// GameObject.Find skips inactive and destroyed objects, so Assert.Null on this result passes
	/// for a hidden object as well as a removed one.
	/// </summary>
	static GameObject Go(string name) { return GameObject.Find(name); }
	static Renderer Plane() { return Part<CrashIndicator>("CrashIndicator").planeRenderer; }
	static AudioSource Audio() { return Part<AudioSource>("CameraController"); }
	static string FFSprite() { return Part<UISprite>("FFButtonSprite").spriteName; }

	[Fact]
	public void GuiScaleFor768()
	{
		// Scale expected on both x and y: 1536 / 768 = 2. The flat matrix keeps 1 for z and w and
		// no translation.
		Start(2);
		Screen.height = 1536;
		float[] m = CameraController.GetGui768VerticalScaleMatrix(Camera.main).m;
		Assert.Equal(new float[] { 2, 0, 0, 0, 0, 2, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 }, m);
	}

	// Start-up pause until the grid starts, then Play and Pause switch the modes.
	[Fact]
	public void PlayAndPause()
	{
		// Loaded without running a frame, so the start-up pause can be seen before the single
		// frame that lifts it.
		GameScene.Load(2);
		Assert.True(CameraController.gameIsPaused);
		Commands.Frames(1);
		Assert.False(CameraController.gameIsPaused);
		// Switched on by hand so the test can see that entering gameplay hides it again.
		Plane().enabled = true;
		Run("click PlayButton", "frames 1");
		Assert.Equal(BaseBehaviour.State.Gameplay, BaseBehaviour.state);
		Assert.False(Plane().enabled);
		Assert.True(Go("FFButton").active);
		Assert.True(Part<TweenPosition>("FFButton").enabled);
		// Null here means hidden: the fan and hint buttons are not active during gameplay.
		Assert.Null(Go("FanButtonUp"));
		Assert.Null(Go("HintButton"));
		Assert.Equal(Go("PlayButton").transform.position, Go("ModeHilight").transform.position);
		// Pausing while fast forward is on must drop the time scale back to 1 and reset the FF
		// sprite, not just leave gameplay.
		Run("click FFButton", "click PauseButton", "frames 1");
		Assert.Equal(BaseBehaviour.State.Puzzle, BaseBehaviour.state);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("modepanel_ff", FFSprite());
		Assert.NotNull(Go("HintButton"));
		Assert.NotNull(Go("FanButtonUp"));
		Assert.Equal(Go("PauseButton").transform.position, Go("ModeHilight").transform.position);
	}

	// FF toggles 1 and 5; blocked while dragging and while paused.
	[Fact]
	public void FastForward()
	{
		Start(2);
		Run("click PlayButton", "click FFButton");
		Assert.Equal(5, Time.timeScale);
		Assert.Equal("modepanel_ff_active", FFSprite());
		// While input is dragging, the FF click is ignored: the scale stays 5 and the sprite stays
		// active.
		InputHandlerBehaviour.inputIsMoving = true;
		Run("click FFButton");
		Assert.Equal(5, Time.timeScale);
		Assert.Equal("modepanel_ff_active", FFSprite());
		InputHandlerBehaviour.inputIsMoving = false;
		Run("click FFButton");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("modepanel_ff", FFSprite());
		// Once the pause menu has opened, an FF click cannot restart time, so the scale stays 0.
		Run("key Escape", "frames 1", "click FFButton");
		Assert.Equal(0, Time.timeScale);
	}

	// The menu stops time, ignores Play/Pause, and Resume restores FF speed.
	[Fact]
	public void PauseMenu()
	{
		Start(2);
		Run("click PlayButton", "click FFButton", "key Escape", "frames 1");
		Assert.True(Go("PauseMenu").active);
		Assert.Equal(0, Time.timeScale);
		// While the menu is open, Play and Pause clicks leave the state at Gameplay. After 0.5 s
		// the menu has moved to (0, 0, -1).
		Run("click PauseButton", "click MenuButton", "wait 0.5");
		Assert.Equal(BaseBehaviour.State.Gameplay, BaseBehaviour.state);
		Assert.Equal(new Vector3(0, 0, -1), Go("PauseMenu").transform.position);
		// Resume brings back the FF speed of 5 at once. The menu object lingers until the 0.5 s
		// wait ends and only then stops being found.
		Run("click ResumeButton", "frames 1");
		Assert.Equal(5, Time.timeScale);
		Assert.NotNull(Go("PauseMenu"));
		Run("wait 0.5");
		Assert.Null(Go("PauseMenu"));
		Run("click MenuButton", "frames 1");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Go("PauseMenu"));
	}

	// Quit logs to analytics (and the hint use) and loads the level map at the frame's end.
	[Fact]
	public void Quit()
	{
		// Set to Android because, in AnalyticsSilentOnLinux, the default platform records no
		// analytics calls.
		Application.platform = RuntimePlatform.Android;
		Start(2);
		Run("key Escape", "frames 1");
		// A quit click while dragging is ignored, so the loaded level is still "game" a frame
		// later.
		InputHandlerBehaviour.inputIsMoving = true;
		Run("click QuitButton", "frames 1");
		Assert.Equal("game", Application.loadedLevelName);
		InputHandlerBehaviour.inputIsMoving = false;
		Playtomic.calls.Clear();
		// The metric is logged during the click itself, but the level map replaces the grid only
		// after the next frame.
		Run("click QuitButton");
		Assert.Equal(new[] { "Log.LevelCounterMetric(quit, 2)" }, Playtomic.calls);
		Assert.NotNull(Go("Grid"));
		Run("frames 1");
		Assert.Equal("levelmap", Application.loadedLevelName);
		Assert.Null(Go("Grid"));
		// Analytics and the menu music object must survive the switch to the level map.
		Assert.NotNull(Go("Analytics"));
		Assert.NotNull(Go("BackgroundMusicMenu"));
		Start(2);
		Playtomic.calls.Clear();
		// Using a hint before quitting adds a second quit metric after the plain one.
		Run("click HintButton", "key Escape", "frames 1", "click QuitButton");
		Assert.Equal(new[] { "Log.LevelCounterMetric(quit, 2)", "Log.LevelCounterMetric(solution_used_quit, 2)" }, Playtomic.calls);
	}

	// The crash reaction runs once on the next frame; the panel click flies the rig for 0.8 s real time.
	[Fact]
	public void Crash()
	{
		Start(2);
		Run("click PlayButton", "click FFButton", "frames 1");
		// Baseline count, because the FF and Play clicks above have already played UI sounds.
		int sounds = Part<AudioSource>("NGUI Sound").oneShots;
		Vector3 at = new Vector3(4, 0, -2);
		CameraController.OnShipGoneWrong(at, MovementBehaviour.CrashType.Mountain, TileInfo.ElementColor.Red);
		// The report only queues the reaction; nothing is shown until the next frame runs.
		Assert.False(CrashPanel.isActive);
		Run("frames 1");
		Assert.True(CrashPanel.isActive);
		Assert.Equal("Oops! Your ship crashed", Part<UILabel>("CrashLabel").text);
		Assert.True(Plane().enabled);
		Assert.Same(Part<CrashIndicator>("CrashIndicator").redMaterial, Plane().sharedMaterial);
		Assert.Equal(at, Go("CrashIndicator").transform.position);
		Assert.Equal(1, Audio().oneShots);
		Assert.Equal(sounds + 2, Part<AudioSource>("NGUI Sound").oneShots);
		Assert.NotNull(Part<iTween>("Main Camera"));
		Assert.True(Go("FocusButton").active);
		Run("frames 1");
		// A second frame plays no further one-shot, so the reaction runs once per crash.
		Assert.Equal(1, Audio().oneShots);
		// After the panel click and 20 frames the camera is still flying but within 1 unit of the
		// crash. Six frames later the flight has finished.
		Run("click CrashPanel", "frames 20");
		Assert.False(CrashPanel.isActive);
		Assert.True(CameraController.gotoCollision);
		Assert.True(Vector3.Distance(at, Go("CameraRig").transform.position) < 1);
		Run("frames 6");
		Assert.False(CameraController.gotoCollision);
		Run("click PauseButton", "wait 0.5");
		Assert.False(CrashPanel.isActive);
		Assert.Equal(Vector3.one, Go("CrashIndicator").transform.localScale);
		// With the gamepad slid open, the next crash must not show the focus button.
		XperiaPlayDevice.gamepadSlidOpen = true;
		Run("click PlayButton");
		CameraController.OnShipGoneWrong(at, MovementBehaviour.CrashType.Range, TileInfo.ElementColor.Blue);
		Run("frames 1");
		Assert.Equal("Oops! Your ship flew away", Part<UILabel>("CrashLabel").text);
		Assert.Same(Part<CrashIndicator>("CrashIndicator").blueMaterial, Plane().sharedMaterial);
		Assert.Null(Go("FocusButton"));
		Run("click PauseButton", "frames 1");
		Assert.False(CrashPanel.isActive);
	}

	// Level 1: mode switch locked early; the last step hides the crash panel once; hints stay off.
	[Fact]
	public void TutorialCrash()
	{
		Start(1);
		Run("frames 1");
		// Called directly because the level 1 tutorial keeps the mode switch locked, so the state
		// stays Puzzle.
		Part<CameraController>("CameraController").PlayClicked();
		Assert.Equal(BaseBehaviour.State.Puzzle, BaseBehaviour.state);
		// Five text clicks, each followed by two frames, move the tutorial on to its play step,
		// where the Play button is allowed.
		for (int i = 0; i < 5; i++)
			Run("click TextTopDisplay", "frames 2");
		Run("click PlayButton", "frames 1");
		Assert.Equal(BaseBehaviour.State.Gameplay, BaseBehaviour.state);
		// The first crash in the tutorial still marks the spot and plays the sound, but shows no
		// crash panel.
		CameraController.OnShipGoneWrong(Vector3.zero, MovementBehaviour.CrashType.Ship, TileInfo.ElementColor.Red);
		Run("frames 1");
		Assert.False(CrashPanel.isActive);
		Assert.True(Plane().enabled);
		Assert.Equal(1, Audio().oneShots);
		// Hints stay unavailable in level 1 even after pausing. Only the second crash brings up
		// the panel, with the collision text.
		Run("click PauseButton", "frames 2");
		Assert.Null(Go("HintButton"));
		Run("click PlayButton");
		CameraController.OnShipGoneWrong(Vector3.zero, MovementBehaviour.CrashType.Ship, TileInfo.ElementColor.Red);
		Run("frames 1");
		Assert.True(CrashPanel.isActive);
		Assert.Equal("Oops! Your ships collided", Part<UILabel>("CrashLabel").text);
	}

	// The hint button shows and hides the solution flags.
	[Fact]
	public void Hint()
	{
		Start(2);
		// The hint is toggled with the same button. Hiding the flags again does not clear
		// solutionIsUsed.
		Assert.NotEmpty(GridBehavior.solutionFlags);
		Run("click HintButton");
		Assert.All(GridBehavior.solutionFlags, f => Assert.True(f.active));
		Assert.True(SolutionToggle.solutionIsUsed);
		Run("click HintButton");
		Assert.All(GridBehavior.solutionFlags, f => Assert.False(f.active));
		Assert.True(SolutionToggle.solutionIsUsed);
	}
}
