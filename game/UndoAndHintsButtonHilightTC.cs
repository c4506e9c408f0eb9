/*
 * Points the shared arrow up at the undo button, or at a given button, and makes it glow while the
 * step is active. When the button is inactive, nothing is shown. On exit the arrow is hidden and
 * its rotation reset, and the button's color is restored. It completes immediately.
 */
using UnityEngine;

public class UndoAndHintsButtonHilightTC : TutorialComponent
{
	TweenPosition posTween;
	GameObject button;
	TweenColor tweenColor;
	UISprite buttonSprite;
	
	/// <summary>
	/// The undo button is looked up by name when this constructor runs, not when the step starts.
	/// </summary>
	public UndoAndHintsButtonHilightTC(TutorialStep step) : this(GameObject.Find("UndoButton"), step)
	{
	}
	
	public UndoAndHintsButtonHilightTC(GameObject button, TutorialStep step) : base(step)
	{
		isDone = true;
		this.button = button;
		tweenColor = button.GetComponent<TweenColor>();
		buttonSprite = button.GetComponentInChildren<UISprite>();
	}
	
	public override void EnterStep ()
	{
		// show undo button if not disabled
		if(button.active)
		{
	        GameObject arrow = step.tutorial.buttonArrow;
	        arrow.transform.parent = step.tutorial.undoPanel.transform;
	        arrow.SetActiveRecursively(true);
			// Flipped 180 degrees, the arrow sits 75 to 120 units below the button and points up
			// at it.
			arrow.transform.eulerAngles = new Vector3(0, 0, 180);
	        posTween = arrow.GetComponent<TweenPosition>();
	        posTween.from = button.transform.localPosition + new Vector3(0, -75, 0);
	        posTween.to = button.transform.localPosition + new Vector3(0, -120, 0);
			tweenColor.enabled = true;
		}
	}

	public override void UpdateStep ()
	{
	}

	public override void LeaveStep ()
	{
		step.tutorial.buttonArrow.SetActiveRecursively(false);
		// The shared arrow's rotation is cleared so later highlight components get an upright
		// arrow again.
		step.tutorial.buttonArrow.transform.eulerAngles = new Vector3(0, 0, 0);
		buttonSprite.color = tweenColor.from;
		tweenColor.enabled = false;
	}
}
