/// <summary>
/// Holds the same seven placement values as Alignment, in the same order.
/// </summary>
public enum Alignment1
{
    None,
    LeftTop,
    RightTop,
    LeftBot,
    RightBot,
    MiddleTop,
    MiddleBot
}
