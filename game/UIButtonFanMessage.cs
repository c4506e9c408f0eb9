using UnityEngine;

/// <summary>
/// A fan button: a click tells the tutorial which element and direction were chosen, then sends
/// the message on like any button.
/// </summary>
public class UIButtonFanMessage : UIButtonMessage {

	public PlacerBehaviour.Element element;
	public int direction;

	protected override void OnClick() {
		Tutorial.ElementSelected(element, direction);
		base.OnClick();
	}
}
