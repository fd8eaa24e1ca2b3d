namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// An attribute used to group trackball parameters together.
    /// </summary>
    public sealed class TrackballGroupAttribute : PropertyAttribute
    {
    }
}
