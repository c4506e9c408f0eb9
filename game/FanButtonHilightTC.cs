/*
 * Highlights one fan button in the fan panel during a tutorial step. On entry it picks the
 * "FanButton"-tagged object whose element and direction match the step, optionally parks the
 * shared arrow above it, and starts the button's color tween. Leaving the step stops the tween and
 * restores the sprite's starting color. With hideWhenSelected, selecting that same element and
 * direction does this early. It never holds the step back, because it is done from construction.
 */
using UnityEngine;

public class FanButtonHilightTC : TutorialComponent {

	private PlacerBehaviour.Element element;
	private int direction;
	private TweenPosition posTween;

	private GameObject[] fanButtons;
	private GameObject fanButton;
	private TweenColor fanButtonTweenColor;
	private UISprite fanButtonUISprite;

	private bool showArrow;
	
	private bool hideWhenSelected;
	
	public FanButtonHilightTC(TutorialStep step, bool showArrow, bool hideWhenSelected) : base(step)
	{
		isDone = true;
		element = step.elementToHilight;
		direction = step.directionToHilight;
		
		this.showArrow = showArrow;
		this.hideWhenSelected = hideWhenSelected;
	}
	
	public FanButtonHilightTC(TutorialStep step) : this(step, true, false)
	{
	}
	
	public override void EnterStep()
	{
		fanButtons = GameObject.FindGameObjectsWithTag("FanButton");
		for(int i = 0; i < fanButtons.Length; ++i)
		{
			UIButtonFanMessage msg = fanButtons[i].GetComponent<UIButtonFanMessage>();
			// If several buttons match, the last one found is the one kept.
			if(msg.element == element && msg.direction == direction)
			{
				fanButton = fanButtons[i];
			}
		}
		
        GameObject arrow = step.tutorial.buttonArrow;
        if (showArrow)
        {
            arrow.transform.parent = step.tutorial.fanPanel.transform;
            arrow.SetActiveRecursively(true);
            posTween = arrow.GetComponent<TweenPosition>();
            // The arrow was just reparented to the fan panel, so these are local positions: it
            // bobs between 80 and 120 units above the button.
            posTween.from = fanButton.transform.localPosition + new Vector3(0, 80, 0);
            posTween.to = fanButton.transform.localPosition + new Vector3(0, 120, 0);
        }
		
		fanButtonTweenColor = fanButton.GetComponent<TweenColor>();
		fanButtonUISprite = fanButton.GetComponentInChildren<UISprite>();
		
		fanButtonTweenColor.enabled = true;
	}
	
	public override void UpdateStep()
	{
	}
	
	public override void LeaveStep()
	{
		step.tutorial.buttonArrow.SetActiveRecursively(false);
		
		DisableGlow();
	}

	private void DisableGlow()
	{
		fanButtonTweenColor.enabled = false;
		// Setting the sprite back to the tween's from color undoes whatever tint the tween left
		// mid-cycle.
		fanButtonUISprite.color = fanButtonTweenColor.from;
	}
	
	public override void ElementSelected (PlacerBehaviour.Element element, int direction)
	{
		if(element == this.element && direction == this.direction && hideWhenSelected)
		{
			DisableGlow();
		}
	}
}
