/*
 * Declares an attribute that stores a single lower bound for a numeric field; min is fixed at
 * construction, and enforcing it is left to whatever reads the attribute.
 */
namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// A variation of the <see cref="UnityEngine.RangeAttribute"/> that only sets a minimum bound.
    /// </summary>
    public sealed class MinAttribute : PropertyAttribute
    {
        /// <summary>
        /// The minimum allowed value for the field.
        /// </summary>
        public readonly float min;

        /// <summary>
        /// This attribute can be used on numerical fields to set a minimum bound value.
        /// </summary>
        /// <param name="min">The minimum allowed value for the field</param>
        public MinAttribute(float min)
        {
            this.min = min;
        }
    }
}
