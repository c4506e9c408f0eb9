/*
 * Slides a character text box down from the top of the screen for the step and back up when the
 * step ends. Both moves are queued on the display's PositionTweenQueue rather than played
 * directly, so consecutive text steps animate in order. The sprite names the box's character art.
 * The component completes immediately, so a separate requirement must keep a text step open.
 */
using UnityEngine;

public class TextTopDisplayTC : TutorialComponent
{
	public const string CHARBOX_SPRITE_CAMERA = "charbox_camera";
	public const string CHARBOX_SPRITE_CHARS1 = "charbox_characters1";
    public const string CHARBOX_SPRITE_CHARS2 = "charbox_characters2";
    public const string CHARBOX_SPRITE_CHARS3 = "charbox_characters3";
	
	string text;
	string spriteName;
    private PositionTweenQueue tweenQueue;
	private Vector2 upVector;
    private Vector2 downVector;

	public TextTopDisplayTC(TutorialStep step, string text, string spriteName) : base(step)
	{
		isDone = true;

        // The box tweens between 80 above and 54 below its anchor; leaving swaps the two.
        upVector = new Vector2(0, 80f);
        downVector = new Vector2(0, -54f);
		this.text = text;
		this.spriteName = spriteName;
        tweenQueue = step.tutorial.textTopDisplay.GetComponent<PositionTweenQueue>();
	}
	
	//choose a random character dialog
	public TextTopDisplayTC(TutorialStep step, string text) : this(step, text, CHARBOX_SPRITE_CHARS1)
	{
        string[] charBoxSprites = new string[]{CHARBOX_SPRITE_CHARS1, CHARBOX_SPRITE_CHARS2, CHARBOX_SPRITE_CHARS3};
        // Random.Range with int bounds excludes the upper one, so the index is 0, 1 or 2,
        // replacing the placeholder passed to the other constructor.
        spriteName = charBoxSprites[Random.Range(0,3)];
	}

	public override void EnterStep ()
	{
		step.tutorial.textTopDisplay.SetActiveRecursively(true);
        // displayCloseButton is set by requirement components in their constructors, so they must
        // be created before this component enters.
        tweenQueue.AddToQueueAndPlay(upVector, downVector, text, spriteName, step.displayCloseButton);
	}

	public override void UpdateStep ()
	{
	}

	public override void LeaveStep ()
	{
        tweenQueue.AddToQueueAndPlay(downVector, upVector, true);
	}
	
	public override void ElementSelected (PlacerBehaviour.Element element, int direction)
	{
	}
}
