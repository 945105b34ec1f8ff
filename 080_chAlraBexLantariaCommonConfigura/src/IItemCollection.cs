namespace ch.AlraBex.Lantaria.Common.Configuration
{
    /// <summary>
    /// Delegate to set links to it.
    /// </summary>
    /// <param name="items">items to set the links to.</param>
    public delegate void ItemHandler(params IConfigurationNode[] items);

    /// <summary>
    /// A collection of items whose links are maintained by link handlers.
    /// </summary>
    public interface IItemCollection
    {
        /// <summary>
        /// Sets links to entity.
        /// </summary>
        /// <param name="setLink">set link.</param>
        /// <param name="delLink">delete link.</param>
        void SetLinkers(ItemHandler setLink, ItemHandler delLink);

        /// <summary>
        /// Clears the links references.
        /// </summary>
        void ClearLinkers();
    }
}
