/// <summary>
/// Two image formats, Tga and Jpg, with Tga first and therefore 0.
/// </summary>
public enum IMGFormat
{
    Tga,
    Jpg
}
