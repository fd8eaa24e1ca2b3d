/*
 * Declares an attribute that marks a field or property for trackball drawing and stores the name
 * of the static drawing method as a plain string; nothing here checks that a method with that name
 * exists.
 */
namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// An attribute used to flag a field or a property as a trackball. Use that in conjunction
    /// with <see cref="TrackballGroupAttribute" />.
    /// </summary>
    public sealed class TrackballAttribute : PropertyAttribute
    {
        /// <summary>
        /// The name of the static method that will handle drawing the trackball.
        /// </summary>
        public readonly string method;

        /// <summary>
        /// This attribute is used to flag a field or a property as a trackball. Use that in
        /// conjuction with <see cref="TrackballGroupAttribute" />; you also need to create a
        /// static method to handle drawing of the trackball.
        /// </summary>
        /// <param name="method">The static method name used to draw the trackball UI</param>
        public TrackballAttribute(string method)
        {
            this.method = method;
        }
    }
}
