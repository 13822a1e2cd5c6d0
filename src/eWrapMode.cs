/// <summary>
/// Wrap choices: run once, or loop.
/// </summary>
public enum eWrapMode
{
    ONCE,
    LOOP
}
