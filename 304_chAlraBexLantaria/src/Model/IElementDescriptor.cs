namespace ch.AlraBex.Lantaria.Model
{

    /// <summary>
    /// Interface to define an element of the tree
    /// </summary>
    public partial interface IElementDescriptor
    {
        /// <summary>
        /// Name of the element
        /// </summary>
        string Name { get; }
    }
}
