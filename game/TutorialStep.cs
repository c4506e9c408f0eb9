using System.Collections.Generic;

/// <summary>
/// One step of a tutorial: its components, and what they share (the tile and fan button to
/// highlight, and what the step locks).
/// </summary>
public class TutorialStep
{
	public Tutorial tutorial;
	public List<TutorialComponent> components = new List<TutorialComponent>();

	public int tileToHilightX;
	public int tileToHilightY;
	public bool restrictTileSelection;
	public bool displayCloseButton;
	public PlacerBehaviour.Element elementToHilight;
	public int directionToHilight;

	/// <summary>
	/// Play and pause are ignored during this step.
	/// </summary>
	public bool modeSwitchDisabled;
	/// <summary>
	/// A crash during this step does not show the crash panel.
	/// </summary>
	public bool crashMessageDisabled;

	public TutorialStep(Tutorial tutorial)
	{
		this.tutorial = tutorial;
	}

	/// <summary>
	/// The step is over when every component has completed.
	/// </summary>
	public bool HasCompleted()
	{
		foreach (TutorialComponent component in components)
		{
			if (!component.HasCompleted())
				return false;
		}
		return true;
	}
}
