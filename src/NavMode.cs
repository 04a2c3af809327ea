/// <summary>
/// Three navigation choices, Third, Cockpit and None, with None last.
/// </summary>
public enum NavMode
{
    Third,
    Cockpit,
    None
}
