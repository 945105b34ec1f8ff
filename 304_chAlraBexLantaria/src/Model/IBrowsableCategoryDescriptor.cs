using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Model
{
    /// <summary>Defines a category in a categorized tree view.</summary>
    public interface IBrowsableCategoryDescriptor
    {
        /// <summary>
        /// A node holds both subcategories and items.
        /// </summary>
        string Name { get; }
        IEnumerable<IBrowsableCategoryDescriptor> SubCategories { get; }
        IEnumerable<IElementDescriptor> Items { get; }
    }
}
