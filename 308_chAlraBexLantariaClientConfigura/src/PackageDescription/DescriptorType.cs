namespace ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription
{
    /// <summary>
    /// Type of a hierarchical descriptor.
    /// </summary>
    public enum DescriptorType
    {
        /// <summary>
        /// A class descriptor describes one addable type. A group descriptor only groups children.
        /// </summary>
        ClassDescriptor,

        GroupDescriptor
    }
}
