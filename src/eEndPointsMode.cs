/// <summary>
/// Three named modes with explicit integer values 0, 1 and 2.
/// </summary>
public enum eEndPointsMode
{
    AUTO = 0,
    AUTOCLOSED = 1,
    EXPLICIT = 2,
}
