using UnityEngine;

namespace Pelsara.Jalribex.UI
{
    /// <summary>
    /// Copies of a template component placed beside it.
    /// </summary>
    public static class SiblingExtensions
    {
        /// <summary>
        /// A copy of the template under the template's parent, last among its siblings, active
        /// as the template is (templates are kept inactive, so the copy is too).
        /// </summary>
        public static T InstantiateAsSibling<T>(this T template) where T : Component
        {
            return Object.Instantiate(template, template.transform.parent, false);
        }
    }
}
