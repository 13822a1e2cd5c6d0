/// <summary>
/// End-point choices: automatic, automatic closed, or explicit.
/// </summary>
public enum eEndPointsMode
{
    AUTO,
    AUTOCLOSED,
    EXPLICIT
}
