/// <summary>
/// Kind of anchor; win and lose are the end-point kinds.
/// </summary>
public enum AnchorType
{
    normal,
    fork,
    win,
    lose
}
