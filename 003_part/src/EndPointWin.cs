using UnityEngine;

/// <summary>
/// Marks a winning end point; it adds nothing to AnchorPoint.
/// </summary>
public class EndPointWin : AnchorPoint
{
}
