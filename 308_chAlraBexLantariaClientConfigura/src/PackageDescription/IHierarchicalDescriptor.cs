using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription
{
    /// <summary>
    /// A pattern for a descriptor pertaining hierarchical information.
    /// </summary>
    public interface IHierarchicalDescriptor
    {
        /// <summary>
        /// Gets a value indicating whether this instance is visible in configurator's gallery.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if this instance is visible in configurator's gallery; otherwise, <see langword="false"/>.
        /// </value>
        bool IsVisibleInGallery { get; }

        /// <summary>
        /// Gets the registered pane types.
        /// </summary>
        /// <value>The pane types.</value>
        Type[] PaneTypes { get; }

        /// <summary>
        /// Gets the descriptor's type.
        /// </summary>
        /// <value>The type of this instance.</value>
        DescriptorType Type { get; }

        /// <summary>
        /// Gets the children of the hierarchical descriptor in the given <paramref name="view"/>.
        /// </summary>
        /// <param name="view">A specific view for the mode configuration.</param>
        /// <returns>The list of children contained by the current hierarchical descriptor <paramref name="view"/>.</returns>
        HierarchicalChildDescriptor[] GetChildren(ConfigurationView view);

        /// <summary>
        /// Gets the enumerable addable types.
        /// </summary>
        /// <param name="view">The current configuration view.</param>
        /// <returns>Description of addable children contained by the current hierarchical descriptor.</returns>
        ClassDescriptor[] GetAddableTypes(ConfigurationView view);
    }
}
