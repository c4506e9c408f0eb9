/// <summary>
/// Asks the Xperia Play device about its gamepad.
/// </summary>
public class XPlay {

	// True while the gamepad is slid open.
	public static bool GetKeyboardSlided() {
		return XperiaPlayDevice.gamepadSlidOpen;
	}
}
