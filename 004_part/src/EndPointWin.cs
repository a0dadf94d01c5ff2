using UnityEngine;

/// <summary>
/// Adds nothing to AnchorPoint, so GetNextPath returns null and the drop ends here.
/// </summary>
public class EndPointWin : AnchorPoint
{
}
