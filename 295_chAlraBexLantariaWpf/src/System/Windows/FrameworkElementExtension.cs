using System.Windows.Media;

namespace System.Windows
{
    /// <summary>
    /// Extension methods for searching an element's visual tree.
    /// </summary>
    public static class FrameworkElementExtension
    {
        /// <summary>
        /// Checks whether the given <see cref="FrameworkElement"/> is a child of the parent <see cref="FrameworkElement"/>
        /// </summary>
        /// <param name="parent">parent</param>
        /// <param name="childToFind">child to find</param>
        /// <returns>true if child was found in the parent's tree</returns>
        public static bool IsChild(this FrameworkElement parent, FrameworkElement childToFind)
        {
            if (null == childToFind)
            {
                //no child to find
                return false;
            }

            if (null == parent)
            {
                //no parent to search in
                return false;
            }

            // An element counts as its own child, so IsChild returns true when both arguments are
            // the same element.
            if (parent.Equals(childToFind))
            {
                return true;
            }

            // Depth-first walk over the visual tree, not the logical tree. It stops at the first
            // match.
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                // A child that is not a FrameworkElement arrives as null, and the null check above
                // ends that branch with false.
                if ((VisualTreeHelper.GetChild(parent, i) as FrameworkElement).IsChild(childToFind))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
