using System.Linq;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Controls
{
    /// <summary>
    /// Helpers to find or remove list box items by the value of their tag
    /// </summary>
    public static class NListBoxItemCollectionExtension
    {
        /// <summary>
        /// Returns the item whose tag equals the given value, or null
        /// </summary>
        public static NListBoxItem GetItemByTagValue(this NListBoxItemCollection items, object tagValue)
        {
            // Items with a null tag never match, so a null tagValue returns null; more than one
            // match throws InvalidOperationException.
            return items.OfType<NListBoxItem>()
                .Where(i => i.Tag != null && i.Tag.Equals(tagValue))
                .SingleOrDefault();
        }

        /// <summary>
        /// Removes the item whose tag equals the given value, if any
        /// </summary>
        public static void RemoveItemByTagValue(this NListBoxItemCollection items, object tagValue)
        {
            // Unlike the lookup, this also matches a null tag against a null tagValue.
            var item = items.OfType<NListBoxItem>()
                .Where(i => Equals(i.Tag, tagValue))
                .SingleOrDefault();

            if (item != null)
            {
                items.Remove(item);
            }
        }
    }
}
