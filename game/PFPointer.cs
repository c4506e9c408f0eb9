/// <summary>
/// A link from a PFObject to another stored object; it carries nothing yet.
/// </summary>
public class PFPointer {
}
