/*
 * Declares an inspector attribute that stores the name of a field to bind the marked member to;
 * the name is fixed at construction, while dirty is a public flag that stays false unless set.
 */
namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Use this attribute to create special drawers for your settings objects. Useful to create
    /// custom UIs in the inspector or to create easy to bind UI components.
    /// </summary>
    public sealed class GetSetAttribute : PropertyAttribute
    {
        /// <summary>
        /// Should the field be rebound everytime?
        /// </summary>
        public bool dirty;

        public readonly string name;

        /// <summary>
        /// Binds the attributed member to the named field.
        /// </summary>
        /// <param name="name">The actual name of the field you're binding on</param>
        public GetSetAttribute(string name)
        {
            this.name = name;
        }
    }
}
