/*
 * Checks scene components beyond the camera and the grid: game and menu music that loop and fade,
 * the mute button and its saved setting, drifting clouds, the billboard, the debug settings panel,
 * the audio test buttons, analytics per platform, NGUI widget geometry and the viewport camera.
 * Tests that need saved values point PlayerPrefs.path at a temp file. Restart resets the host and
 * reloads level 2 on that same file, so values written before it are read back, and Dispose
 * deletes the file.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class SceneComponentTests : SceneTest
{
	readonly string prefs = Path.GetTempFileName();

	public override void Dispose()
	{
		File.Delete(prefs);
		base.Dispose();
	}

	/// <summary>
	/// The path is set again after Reset so that the reloaded scene reads the file written before
	/// the restart.
	/// </summary>
	void Restart()
	{
		Host.Reset();
		PlayerPrefs.path = prefs;
		Start(2);
	}

	static AudioSource Src(string name) { return Part<AudioSource>(name); }

	[Fact]
	public void GameMusicLoopsFadesAndPausesMenu()
	{
		Start(2);
		LoopAtSpecificTimeGame game = Part<LoopAtSpecificTimeGame>("BackgroundMusicGame");
		AudioSource a = Src("GameMusicSource1"), b = Src("GameMusicSource2");
		Assert.Contains(a.clip.name, new[] { "game_music_1", "game_music_2" });
		// The loop point depends on the clip chosen: 62 s for game_music_1 and 48 s for
		// game_music_2.
		Assert.Equal(a.clip.name == "game_music_1" ? 62f : 48f, game.timeIndex);
		Assert.Same(a.clip, b.clip);
		Assert.True(b.isPlaying);
		Assert.False(Src("MenuMusicSource1").isPlaying || Src("MenuMusicSource2").isPlaying);
		// With b 0.5 s past the loop point, the next frame starts a at 0.5 s plus one frame. The
		// same hand-over then runs the other way with 0.25 s.
		b.time = game.timeIndex + 0.5f;
		Run("frames 1");
		Assert.True(a.isPlaying && b.isPlaying);
		Assert.Equal(0.5f + Commands.FrameTime, a.time, 3);
		a.time = game.timeIndex + 0.25f;
		Run("frames 1");
		Assert.Equal(0.25f + Commands.FrameTime, b.time, 3);
		// One frame of fading lowers the volume by one frame time. After 15 frames it reaches 0.5,
		// which makes the frame time about 1/30 s. The volume then holds near 0.5 for 60 frames
		// and is back at 1 after a 2 s wait.
		game.StartFade();
		Run("frames 1");
		Assert.Equal(1 - Commands.FrameTime, a.volume, 3);
		Run("frames 14");
		Assert.Equal(0.5f, a.volume, 2);
		Assert.Equal(0.5f, b.volume, 2);
		Run("frames 60");
		Assert.InRange(a.volume, 0.47f, 0.51f);
		Run("wait 2");
		Assert.Equal(1f, a.volume);
	}

	[Fact]
	public void MenuMusicKeptAndFadesInAfterQuitWhilePaused()
	{
		Start(2);
		// Quitting from the pause menu leaves the time scale at 0 in the level map. The dump must
		// list BackgroundMusicMenu exactly once, with no second copy after the load.
		Run("frames 2", "click MenuButton", "frames 2", "click QuitButton", "frames 1");
		Assert.Equal("levelmap", Application.loadedLevelName);
		Assert.Equal(0f, Time.timeScale);
		Assert.Single(Regex.Matches(Host.Look(), "(?m)^BackgroundMusicMenu "));
		Run("frames 1");
		AudioSource m = Src("MenuMusicSource2");
		Assert.True(m.isPlaying);
		Run("frames 14");
		// The menu music fades in over frames even though time is stopped: about half volume after
		// 15 frames.
		Assert.InRange(m.volume, 0.4f, 0.6f);
		Run("wait 1");
		Assert.Equal(1f, m.volume);
		// The menu loop point is 30 s. Running past it by 0.25 starts the other source at 0.25 s
		// plus one frame, at volume 0.
		m.time = 30.25f;
		Run("frames 1");
		AudioSource n = Src("MenuMusicSource1");
		Assert.True(n.isPlaying);
		Assert.Equal(0.25f + Commands.FrameTime, n.time, 3);
		Assert.Equal(0f, n.volume);
	}

	[Fact]
	public void AudioButtonMutesAndKeepsIt()
	{
		// Set before Start so that the mute setting is both read from and written to the temp
		// file.
		PlayerPrefs.path = prefs;
		Start(2);
		UISprite off = Part<UISprite>("SoundOff");
		Assert.Equal(1f, AudioListener.volume);
		Assert.False(off.enabled);
		Run("click AudioButton");
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(off.enabled);
		Restart();
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(Part<UISprite>("SoundOff").enabled);
		Run("click AudioButton");
		Restart();
		Assert.Equal(1f, AudioListener.volume);
		Assert.False(Part<UISprite>("SoundOff").enabled);
	}

	[Fact]
	public void CloudsDriftAndWrap()
	{
		Start(2);
		Transform c1 = GameObject.Find("Cloud1").transform, c3 = GameObject.Find("Cloud3").transform;
		Vector3 p = c1.position;
		// Cloud 3 is placed just inside the 25 wrap line. After 30 frames it has moved 0.5 like
		// cloud 1, to 25.49, and wrapped back by 50 to -24.51.
		c3.position = new Vector3(24.99f, 4, 6);
		Run("frames 30");
		Assert.Equal(p + new Vector3(0.5f, 0, 0), c1.position);
		Assert.Equal(new Vector3(24.99f + 0.5f - 50, 4, 6), c3.position);
	}

	[Fact]
	public void BillboardFacesCamera()
	{
		Start(2);
		Run("frames 2");
		// A unit vector tilted down: 0.8² + 0.6² = 1.
		Assert.Equal(new Vector3(0, -0.8f, 0.6f), Camera.main.transform.forward);
		Assert.Equal(Camera.main.transform.forward, GameObject.Find("Billboard").transform.forward);
	}

	[Fact]
	public void DebugSettingsToggleSaveAndDefaults()
	{
		// Every flag is preset to the opposite of its default, so the asserts below prove that
		// Start restores the defaults when nothing is saved.
		DebugSettings.tutorialSmooth = DebugSettings.placeThrough = DebugSettings.cameraFade = false;
		DebugSettings.deselectOnSelect = DebugSettings.autoplay = true;
		PlayerPrefs.path = prefs;
		Start(2);
		Assert.True(DebugSettings.tutorialSmooth && DebugSettings.placeThrough && DebugSettings.cameraFade);
		Assert.False(DebugSettings.deselectOnSelect || DebugSettings.autoplay);
		Assert.Contains("Tutorial smooth is ON", Host.Look());
		// The GUI points toggle "tutorial smooth" and "autoplay", and each change is saved as 0 or
		// 1. After Restart the saved values win over the manual assignments, while placeThrough
		// keeps its default.
		Run("gui 300 40", "frames 1", "gui 300 400", "frames 1");
		Assert.False(DebugSettings.tutorialSmooth);
		Assert.True(DebugSettings.autoplay);
		Assert.Equal(0, PlayerPrefs.GetInt("debug_tutorial_smooth"));
		Assert.Equal(1, PlayerPrefs.GetInt("debug_autoplay"));
		DebugSettings.tutorialSmooth = true;
		DebugSettings.autoplay = false;
		Restart();
		Assert.False(DebugSettings.tutorialSmooth);
		Assert.True(DebugSettings.autoplay && DebugSettings.placeThrough);
	}

	[Fact]
	public void DebugSettingsHiddenInRelease()
	{
		// In a release build the panel is never drawn and the same click changes nothing.
		Debug.isDebugBuild = false;
		Start(2);
		Run("gui 300 40", "frames 1");
		Assert.DoesNotContain("Tutorial smooth", Host.Look());
		Assert.True(DebugSettings.tutorialSmooth);
	}

	[Fact]
	public void AudioTestPlaysClips()
	{
		Start(2);
		AudioSource s = Src("AudioTest");
		// Each GUI point plays its own clip on the AudioTest source.
		Run("gui 150 150", "frames 1");
		Assert.True(s.isPlaying);
		Assert.Equal("test1", s.clip.name);
		Run("gui 150 250", "frames 1");
		Assert.Equal("test2", s.clip.name);
	}

	[Fact]
	public void AnalyticsOnAndroid()
	{
		Application.platform = RuntimePlatform.Android;
		PlayerPrefs.path = prefs;
		Start(1);
		// The expected start-up sequence in order: initialise, play, level start, view, referrer
		// from the device model, and the new-install metric on a first run.
		Assert.Equal(new[] { "Initialize(0, YOUR_ANDROID_GUID, YOUR_ANDROID_APIKEY)", "Log.Play()", "Log.LevelCounterMetric(start, 1)",
			"Log.View()", "Log.SetReferrer(" + SystemInfo.deviceModel + ")", "Log.CustomMetric(NewInstall)" }, Playtomic.calls);
		Assert.Equal(1, PlayerPrefs.GetInt("analytics_is_new"));
	}

	[Fact]
	public void AnalyticsNewInstallOnce()
	{
		Application.platform = RuntimePlatform.Android;
		// The flag is already set, so the view is still logged but the new-install metric is not
		// sent again.
		PlayerPrefs.SetInt("analytics_is_new", 1);
		Start(1);
		Assert.Contains("Log.View()", Playtomic.calls);
		Assert.DoesNotContain("Log.CustomMetric(NewInstall)", Playtomic.calls);
	}

	[Fact]
	public void AnalyticsSilentOnLinux()
	{
		// On the default platform every analytics call is dropped.
		Start(1);
		Analytics.LevelFinished();
		Assert.Empty(Playtomic.calls);
	}

	[Fact]
	public void AnalyticsLevelEndAndProducts()
	{
		Application.platform = RuntimePlatform.Android;
		Start(2);
		Playtomic.calls.Clear();
		// The placed count is reported as fansPlaced. After the hint is used, a finish also logs
		// solution_used after the finish counter.
		FeedbackBehaviour.placedObjects = 3;
		Analytics.LevelFinished();
		Run("click HintButton");
		Analytics.LevelFinished();
		Analytics.LevelRestart();
		Analytics.ProductButtonClick("levels");
		Analytics.ProductBought("levels");
		Assert.Equal(new[] { "Log.LevelAverageMetric(fansPlaced, 2, 3)", "Log.LevelAverageMetric(fansRemoved, 2, 0)", "Log.LevelCounterMetric(finish, 2)",
			"Log.LevelAverageMetric(fansPlaced, 2, 3)", "Log.LevelAverageMetric(fansRemoved, 2, 0)", "Log.LevelCounterMetric(finish, 2)",
			"Log.LevelCounterMetric(solution_used, 2)", "Log.LevelCounterMetric(restart, 2)",
			"Log.CustomMetric(clicked-levels, IAP)", "Log.CustomMetric(bought-levels, IAP)" }, Playtomic.calls);
	}

	/// <summary>
	/// Calls the widget's fill with empty lists to capture its vertices, UVs and colours.
	/// </summary>
	static (BetterList<Vector3>, BetterList<Vector2>, BetterList<Color>) Fill(string name)
	{
		var v = new BetterList<Vector3>();
		var u = new BetterList<Vector2>();
		var c = new BetterList<Color>();
		Part<UIWidget>(name).OnFill(v, u, c);
		return (v, u, c);
	}

	[Fact]
	public void TextureFillsOneQuad()
	{
		Start(2);
		var (v, u, c) = Fill("Background");
		// One quad: vertices run from (1, 0) through (1, -1) and (0, -1) to the origin. Its UVs go
		// from (1, 1) down to (0, 1).
		Assert.Equal(new[] { new Vector3(1, 0, 0), new Vector3(1, -1, 0), new Vector3(0, -1, 0), Vector3.zero }, v);
		Assert.Equal(new Vector3[] { Vector2.one, new Vector2(1, 0), Vector2.zero, new Vector2(0, 1) }, u.ConvertAll(x => (Vector3)x));
		Assert.Equal(4, c.Count);
	}

	[Fact]
	public void TiledSpriteCutsLastColumnAndRow()
	{
		Start(2);
		var (v, u, c) = Fill("TiledBorder");
		// 48 vertices make 12 quads. Quads that reach the edge (v[12] at x 1, v[45] at the corner)
		// end at u 0.0625 or v 0.90625 rather than 0.5 or 1, so the last column and row are cut
		// short.
		Assert.Equal(48, v.Count);
		Assert.Equal(48, c.Count);
		Assert.Equal(new Vector3(0.32f, -0f, 0), v[0]);
		Assert.Equal<Vector3>(new Vector2(0.5f, 0.5f), u[1]);
		Assert.Equal(new Vector3(1, 0, 0), v[12]);
		Assert.Equal(0.0625f, u[12].x, 4);
		Assert.Equal(0.5f, u[16].x, 4);
		Assert.Equal(new Vector3(1, -1, 0), v[45]);
		Assert.Equal<Vector3>(new Vector2(0.0625f, 0.90625f), u[45]);
		Assert.Equal<Vector3>(new Vector2(0.5f, 0.90625f), u[33]);
	}

	[Fact]
	public void ViewportFollowsCorners()
	{
		Start(2);
		Camera cam = Part<Camera>("ViewportCamera");
		Rect r = cam.rect;
		// The rect as fractions of a 1024 by 768 screen: x 312, y 284, width 400 and height 300
		// pixels. The orthographic size equals the height fraction.
		Assert.Equal(new Vector3(312 / 1024f, 284 / 768f, 400 / 1024f), new Vector3(r.x, r.y, r.width));
		Assert.Equal(300 / 768f, r.height, 4);
		Assert.Equal(300 / 768f, cam.orthographicSize, 4);
		// Moving the top-left corner up makes the height grow by 96 pixels on the next frame, and
		// the size follows.
		GameObject.Find("ViewportTopLeft").transform.position = new Vector3(-200, 296, 0);
		Run("frames 1");
		Assert.Equal(396 / 768f, cam.rect.height, 4);
		Assert.Equal(396 / 768f, cam.orthographicSize, 4);
	}
}
