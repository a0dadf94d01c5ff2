using UnityEngine;

/// <summary>
/// Carries no logic; the AnchorPoint type and class mark a losing end.
/// </summary>
public class EndPointLose : AnchorPoint
{
}
