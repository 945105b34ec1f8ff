using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Model
{
    /// <summary>
    /// Root Node gathering all categories and elements of its TreeView 
    /// </summary>
    public class BrowsableCategoryRootNode : IBrowsableCategoryDescriptor
    {
        /// <summary>
        /// name of the root node
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// subcategories of the node
        /// </summary>
        public IEnumerable<IBrowsableCategoryDescriptor> SubCategories { get; set; }
        /// <summary>
        /// items to display within the category
        /// </summary>
        public IEnumerable<IElementDescriptor> Items { get; set; }

        /// <inheritdoc />
        public BrowsableCategoryRootNode(List<IBrowsableCategoryDescriptor> subcategories, List<IElementDescriptor> items)
        {
            SubCategories = subcategories;
            Items = items;
        }
    }
}
