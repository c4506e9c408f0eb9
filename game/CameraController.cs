/*
 * Runs the play, pause and fast-forward panel, the pause menu and the camera rig during a level.
 * Other code reports a crash through OnShipGoneWrong or sets a point to follow through
 * ActivateSmooth, both held in static fields; Update eases the main camera's grandparent toward
 * the crash point or the follow point on real time and, once per crash, plays sounds, shakes the
 * camera and shows the crash panel and indicator. PlayClicked and PauseClicked switch
 * BaseBehaviour.state, and MenuClicked and ResumeClicked freeze and restore Time.timeScale.
 */
using UnityEngine;

public class CameraController : BaseBehaviour {
	
	public UnityEngine.Texture timeControlBg;
    public UISprite playButtonHilight;
    public UISprite pauseButtonHilight;

	public AudioClip speedUpClip;
	public AudioClip speedDownClip;
	public AudioClip messageDropClip;

	private GameObject[] fanButtons;
	private GameObject playButton;
	private GameObject pauseButton;
    private GameObject ffButton;
	private GameObject modeHilight;
	public GameObject hintButton;
    private UIImageButton ffButtonImageButton;
    private UISprite ffButtonImageButtonSprite;

	public XPlayGameInputSwitch xPlaySwitcher;

	public float gotoCollisionSmoothFactor = 0.2f; 

    private TweenPosition ffTweenPosition;

	public GameObject pauseMenu;
	private Vector3 pauseMenuUpPosition;
	/// <summary>
	/// Awake sets this to true on every platform and, in this class, only ResumeClicked clears it,
	/// so unless other code clears it PlayClicked and PauseClicked ignore clicks until
	/// ResumeClicked has run.
	/// </summary>
	public static bool gameIsPaused;
	private float beforePausedTimeScale;

    public Transform gameCamera;
	public Transform grid;
	
	/// <summary>
	/// FFClicked toggles Time.timeScale between these two values; Start and PauseClicked put it
	/// back to normalTimeScale.
	/// </summary>
	private float normalTimeScale = 1;
	private float fastForwardTimeScale = 5;
	
	public static bool keepHintsButtonDisabled;
	
    public static bool collision;

	[HideInInspector]
	public static bool gotoCollision; 
	/// <summary>
	/// SmoothDamp velocity carried between frames for the move to the crash point; ResetCollision
	/// zeroes it so the next move starts from rest.
	/// </summary>
	public static Vector3 gotoCollisionVel; 
	
	public static Vector3 collisionPosition;
	public static Vector3 smoothToPoint;

	public static bool smoothToPointContinuously = true;

	public static Vector3 smoothToPointVel;
	
	private static MovementBehaviour.CrashType collisionCrashType;
	private static TileInfo.ElementColor collisionColor;

	private float gotoCollisionTimer;
	
	private CrashPanel crashPanel;
	public CrashIndicator crashIndicator;
	public MeshRenderer crashRenderer;
	
	/// <summary>
	/// Set by OnShipGoneWrong when the tutorial disables crash messages; the next crash reaction in
	/// Update consumes it and skips the panel once.
	/// </summary>
	private static bool hideCrashPanel;
	
	public AudioClip shipGoneWrongClip;
	public AudioClip shipCrashClip;
	
	private bool shipGoneWrongSoundPlayed;
	
	/// <summary>
	/// Real time of the previous Update; the differences drive the camera smoothing, so it keeps
	/// moving while Time.timeScale is 0 or 5.
	/// </summary>
	float lastRealTime;
	
	Transform thisTransform;


	void Awake () {

		fanButtons = GameObject.FindGameObjectsWithTag("FanButton");
		
		if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor) {
			gameIsPaused = true;
		} else {
			gameIsPaused = true;
		}
		
		keepHintsButtonDisabled = false;
	}

	
	// Use this for initialization
	protected override void Start () {
		base.Start();
		
		thisTransform = transform;
		// gameCamera looks at this object every Update, so placing it at the origin fixes the
		// point the camera aims at.
		thisTransform.position = Vector3.zero;
		
		playButton = GameObject.Find("PlayButton");
		pauseButton = GameObject.Find("PauseButton");
        ffButton = GameObject.Find("FFButton");
		modeHilight = GameObject.Find("ModeHilight");
        playButtonHilight.enabled = false;

        ffTweenPosition = ffButton.GetComponent<TweenPosition>();
        ffTweenPosition.enabled = false;
        ffButtonImageButton = ffButton.GetComponent<UIImageButton>();
        ffButtonImageButtonSprite = ffButton.GetComponentInChildren<UISprite>();

        // Points each mode button's UIButtonMessage at this object, so its message reaches the
        // click handlers here.
        foreach (GameObject button in new GameObject[] { playButton, pauseButton, ffButton }) {
			button.GetComponent<UIButtonMessage>().target = gameObject;
		}
		
		pauseMenu = GameObject.Find("PauseMenu");
		pauseMenu.SetActiveRecursively(false);
		pauseMenuUpPosition = pauseMenu.transform.position;
		iTween.Init(pauseMenu);
		
		pauseButton.GetComponent<BoxCollider>().enabled = false;

		ffButton.SetActiveRecursively(false);

		audio.clip = shipGoneWrongClip;
		
		crashPanel = GameObject.Find("CrashPanel").GetComponent<CrashPanel>();
		crashRenderer = crashIndicator.GetComponentInChildren<MeshRenderer>();
		crashRenderer.enabled = false;
		
		hideCrashPanel = false;

		// The collision flags are static and outlive a scene load, so they are cleared in case a
		// crash from a previous level was never reset.
		ResetCollision();

		iTween.Init(Camera.mainCamera.gameObject);

		BaseBehaviour.state = BaseBehaviour.State.Puzzle;
		Time.timeScale = normalTimeScale;

		lastRealTime = Time.realtimeSinceStartup;
	}
	
	
	// Update is called once per frame
	protected override void Update () {

		if (CameraController.gotoCollision) {
			float smoothTime = 0.2f;
			// The rig is the main camera's grandparent; SmoothDamp with a real-time delta eases it
			// toward the crash point whatever the time scale.
			Vector3 newPos =
				Vector3.SmoothDamp(Camera.mainCamera.transform.parent.parent.transform.position,
				                   collisionPosition,
				                   ref gotoCollisionVel,
				                   smoothTime,
				                   float.PositiveInfinity,
				                   Time.realtimeSinceStartup - lastRealTime);
			Camera.mainCamera.transform.parent.parent.transform.position = newPos;
			
			gotoCollisionTimer += Time.realtimeSinceStartup - lastRealTime;
			
			// With smoothTime 0.2 the move ends after 0.8 s of real time, and ResetCollision then
			// clears both collision and gotoCollision.
			if (gotoCollisionTimer > smoothTime * 4) {
				ResetCollision();
			}
		} else if(smoothToPointContinuously) {
			Vector3 newPos =
				Vector3.SmoothDamp(Camera.mainCamera.transform.parent.parent.transform.position,
				                   smoothToPoint,
				                   ref smoothToPointVel,
				                   0.2f,
				                   float.PositiveInfinity,
				                   Time.realtimeSinceStartup - lastRealTime);
			Camera.mainCamera.transform.parent.parent.transform.position = newPos;
		}
		
		// Runs once per crash: shipGoneWrongSoundPlayed stays true until ResetCollision, so later
		// frames do not replay the sounds, shake or panel.
		if (CameraController.collision && !shipGoneWrongSoundPlayed) {
			audio.PlayOneShot(shipGoneWrongClip);
			NGUITools.PlaySound(shipCrashClip);
			
			iTween.PunchRotation(Camera.mainCamera.gameObject, iTween.Hash(
					"amount", new Vector3(1, 1, 0),
					"time", 0.2f,
					"ignoretimescale", true
			));
			
			shipGoneWrongSoundPlayed = true;
			
			pauseButton.GetComponent<TweenColor>().enabled = true;
			
			if (hideCrashPanel) {
				hideCrashPanel = false;
			} else {
				crashPanel.Show(collisionCrashType);
			}
			
			crashRenderer.enabled = true;
			crashIndicator.SetColor(collisionColor);
			crashIndicator.SetPosition(collisionPosition);
		}
		
		if (Input.GetKeyUp(KeyCode.Escape) || Input.GetKeyUp(KeyCode.Menu)) {
			MenuClicked();
		}

		gameCamera.LookAt(thisTransform);

		lastRealTime = Time.realtimeSinceStartup;
	}
	
	
	
	/// <summary>
	/// Only records the crash in static fields; the visible reaction comes in this controller's
	/// next Update, and calls after that reaction change the stored values without showing them
	/// until ResetCollision.
	/// </summary>
	public static void OnShipGoneWrong(Vector3 position, MovementBehaviour.CrashType crashType, TileInfo.ElementColor color) {

		collisionPosition = position;
		collision = true;
		collisionCrashType = crashType;
		collisionColor = color;
		
		if(Tutorial.IsCrashMessageDisabled()) {
			hideCrashPanel = true;
		}
	}
	
	
	public static void ActivateSmooth(Vector3 position) {
		smoothToPoint = position;
		smoothToPointContinuously = true;
	}
	
	public static void DeactivateSmooth()
	{
		smoothToPointContinuously = false;
	}
	
	
	void ResetCollision() {
		collision = false;
		gotoCollision = false;
		gotoCollisionVel = Vector3.zero;
		
		shipGoneWrongSoundPlayed = false;
		
		gotoCollisionTimer = 0;
	}
	
	
	public void PlayClicked() {
		
		// Mode switches are refused while paused, while InputHandlerBehaviour reports moving
		// input, or when the tutorial disables them; PauseClicked uses the same guard.
		if(!gameIsPaused && !InputHandlerBehaviour.inputIsMoving && !Tutorial.IsModeSwitchDisabled()) {
			Debug.Log("Clicked Play");
			
			Resetter.OnSwitchToGameplay();
			BaseBehaviour.state = BaseBehaviour.State.Gameplay;
			
			pauseButton.GetComponent<BoxCollider>().enabled = true;
            ffButton.SetActiveRecursively(true);
            playButtonHilight.enabled = true;
            pauseButtonHilight.enabled = false;

            ffTweenPosition.enabled = true;
            ffTweenPosition.Play(true);
			
			playButton.GetComponent<BoxCollider>().enabled = false;
			
			SetFanButtonsActive(false);
			
			hintButton.SetActiveRecursively(false);
			
			modeHilight.transform.position = playButton.transform.position;

			iTween.PunchScale(playButton, new Vector3(0.8f, 0.8f, 0.8f), 0.5f);
			
			ShipSpawnBehaviour.audioPlayed = false;
		}
	}
	
	public void PauseClicked() {
		
		if(!gameIsPaused && !InputHandlerBehaviour.inputIsMoving && !Tutorial.IsModeSwitchDisabled()) {
			
			// Leaving gameplay cancels fast forward; the FF button sprite is reset to match
			// further down.
			Time.timeScale = normalTimeScale; 
			
			Resetter.OnSwitchToPuzzle();
			BaseBehaviour.state = BaseBehaviour.State.Puzzle;
			
			ResetCollision();

			TileSelectorBehaviour.ignoreButtonUp = true;

            ffTweenPosition.Play(false);
			
			playButton.GetComponent<BoxCollider>().enabled = true;

			SetFanButtonsActive(true);

            playButtonHilight.enabled = false;
            pauseButtonHilight.enabled = true;
            pauseButton.GetComponent<BoxCollider>().enabled = false;
			
            ffButtonImageButton.normalSprite = "modepanel_ff"; ffButtonImageButton.hoverSprite = "modepanel_ff";
            ffButtonImageButtonSprite.spriteName = "modepanel_ff";
            ffButtonImageButtonSprite.MakePixelPerfect();

			TweenColor tween = pauseButton.GetComponent<TweenColor>();
			// Undoes the blinking started on a crash by setting the sprite back to the tween's
			// from color before disabling the tween.
			pauseButton.GetComponentInChildren<UISlicedSprite>().color = tween.from;
			tween.enabled = false;
			
			modeHilight.transform.position = pauseButton.transform.position;
			
			// The hint button returns only if keepHintsButtonDisabled is false and
			// GridBehavior.ShowSolution() returns true.
			if (!keepHintsButtonDisabled && GridBehavior.ShowSolution()) {
				hintButton.SetActiveRecursively(true);
			}
			
			iTween.PunchScale(pauseButton, new Vector3(0.8f, 0.8f, 0.8f), 0.5f);
		}
	}
	
	
	public void FFClicked() {

		if (Time.timeScale > 0) {

			// Stays empty when moving input blocks the toggle, and the sprite update below is then
			// skipped.
			string newFFButtonSprite = string.Empty;

			// Exact comparison against 1: any other positive scale, such as 5, counts as fast and
			// is set back to normal.
			if(Time.timeScale == normalTimeScale) {
                if (!InputHandlerBehaviour.inputIsMoving) {

					Time.timeScale = fastForwardTimeScale;
					TileSelectorBehaviour.ignoreButtonUp = true;
					NGUITools.PlaySound(speedUpClip);
					
					newFFButtonSprite = "modepanel_ff_active";
				}
				
			} else {
                if (!InputHandlerBehaviour.inputIsMoving) {

					Time.timeScale = normalTimeScale;
					TileSelectorBehaviour.ignoreButtonUp = true;
					NGUITools.PlaySound(speedDownClip);

					newFFButtonSprite = "modepanel_ff";

				}
			}

			if (newFFButtonSprite != string.Empty) {
				ffButtonImageButton.normalSprite = newFFButtonSprite; ffButtonImageButton.hoverSprite = newFFButtonSprite;
				ffButtonImageButtonSprite.spriteName = newFFButtonSprite;
				ffButtonImageButtonSprite.MakePixelPerfect();
			}

		}
	}
	
	public void MenuClicked() {
		
		// Opens when the game is running, or while paused only if the menu is not already shown
		// and the level is not done.
		if(!gameIsPaused || (!pauseMenu.active && !GridBehavior.levelDone)) {
		
			pauseMenu.transform.position = pauseMenuUpPosition;
			
			pauseMenu.SetActiveRecursively(true);
			iTween.MoveTo(pauseMenu, iTween.Hash(
				"position", (pauseMenu.transform.parent.position + new Vector3(0,0,-1)),
				"time", 0.5f,
				"easetype", "easeOutBack",
				"ignoretimescale", true
				));
			
			// Remembered so ResumeClicked restores 1 or 5 rather than always normal speed.
			beforePausedTimeScale = Time.timeScale;
			
			Time.timeScale = 0;
			gameIsPaused = true;
			
			xPlaySwitcher.PauseScreenActivated();
			
			NGUITools.PlaySound(messageDropClip);
		}
	}
	
	public void ResumeClicked() {
		// The slide ignores the time scale; time scale and flag are restored at once, while the
		// menu is deactivated only by MenuUpComplete when the tween ends.
		iTween.MoveTo(pauseMenu, iTween.Hash(
			"position", pauseMenuUpPosition,
			"time", 0.4f,
			"easetype", "easeInCubic",
			"ignoretimescale", true,
			"oncompletetarget", gameObject,
			"oncomplete", "MenuUpComplete"
			));
		
		Time.timeScale = beforePausedTimeScale;
		gameIsPaused = false;
		
		xPlaySwitcher.GameplayActivated();
	}
	
	public void MenuUpComplete() {
		pauseMenu.SetActiveRecursively(false);
	}
	
	 
	public void QuitClicked() {

		if (!InputHandlerBehaviour.inputIsMoving) {
			Analytics.LevelQuit();
			LoadingScreen.LoadLevel("levelmap");

			TileSelectorBehaviour.ignoreButtonUp = true;
		}
	}
	
	
	protected override void LateUpdate() {
		base.LateUpdate();
	}
	
	private void SetFanButtonsActive(bool state) {
		for(int i = 0; i < fanButtons.Length; i++) {
			fanButtons[i].SetActiveRecursively(state);
		}
	}

	public static Matrix4x4 GetGui768VerticalScaleMatrix(Camera cam) {
		// Scale for GUI laid out on a 768-pixel-high canvas: a camera 1536 pixels high gives 2,
		// applied to x and y alike.
		float scale = cam.pixelHeight / 768f;
		return Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(scale, scale, 1));
	}
}
