/// <summary>
/// Drop acts only on fork, win and lose at end points.
/// </summary>
public enum AnchorType
{
    normal,
    fork,//end;
    win,//end;
    lose//end;
}
