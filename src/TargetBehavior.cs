/// <summary>
/// Three target behaviours, Static, Moving and Flying, with Static first.
/// </summary>
public enum TargetBehavior
{
    Static,
    Moving,
    Flying
}
