using UnityEngine;

/// <summary>
/// Carries no logic; the AnchorPoint type and class mark a winning end.
/// </summary>
public class EndPointWin : AnchorPoint
{
}
