public enum eOrientationMode
{
    /// <summary>
    /// Orientation choices: follow nodes, or follow tangents.
    /// </summary>
    NODE,
    TANGENT
}
