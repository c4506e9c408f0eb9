// Stand-in for the Xperia Play device: whether its gamepad is slid open. Closed unless the host
// says otherwise.
public static class XperiaPlayDevice
{
	public static bool gamepadSlidOpen;
}
