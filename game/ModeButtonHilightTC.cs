/*
 * Points the shared arrow at a named mode button and makes that button glow while the step is
 * active. The button is looked up once at construction. On entry its collider and sprite are
 * switched on, the arrow is moved into the mode panel above it, and the button's color tween is
 * started. Leaving the step puts the arrow's scale target back, hides the arrow and restores the
 * button's color. The component completes immediately.
 */
using UnityEngine;

public class ModeButtonHilightTC : TutorialComponent {

	private TweenPosition posTween;
	private TweenScale scaleTween;

	private GameObject button;
	private float scaleMultiplier;
	private Vector3 scaleTo;
	
	public ModeButtonHilightTC(TutorialStep step, string buttonGOName, float scaleMultiplier) : base(step)
	{
		isDone = true;
        // Base scale target of the arrow, restored on leave because the arrow is shared with other
        // highlight components.
        scaleTo = new Vector3(80f, 77f, 0f);
		button = GameObject.Find(buttonGOName);
		this.scaleMultiplier = scaleMultiplier;
	}
	
	public ModeButtonHilightTC(TutorialStep step, string buttonGOName) : this(step, buttonGOName, 1.5f)
	{
	}
	
	public override void EnterStep()
	{
        button.GetComponentInChildren<BoxCollider>().enabled = true;
        button.GetComponentInChildren<UISprite>().enabled = true;
		
		GameObject arrow = step.tutorial.buttonArrow;
        arrow.transform.parent = step.tutorial.modePanel.transform;
        arrow.SetActiveRecursively(true);
        posTween = arrow.GetComponent<TweenPosition>();
		scaleTween = arrow.GetComponent<TweenScale>();
        posTween.from = button.transform.localPosition + new Vector3(0, 80, 0);
        posTween.to = button.transform.localPosition + new Vector3(0, 120, 0);
		// With the default multiplier of 1.5 the arrow grows toward (120, 115.5, 0) instead of
		// (80, 77, 0).
		if(DebugSettings.bigArrow)
		{
			scaleTween.to = scaleTo * scaleMultiplier;
		}
		button.GetComponent<TweenColor>().enabled = true;
	}
	
	public override void UpdateStep()
	{}
	
	public override void LeaveStep()
	{
		// The scale target must be reset before hiding, or a later step that uses the arrow would
		// inherit the enlarged size.
		step.tutorial.buttonArrow.GetComponent<TweenScale>().to = scaleTo;
		step.tutorial.buttonArrow.SetActiveRecursively(false);
		button.GetComponent<TweenColor>().enabled = false;
		button.GetComponentInChildren<UISprite>().color = button.GetComponent<TweenColor>().from;
	}
}
