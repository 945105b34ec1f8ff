using System.Xml;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Loading
{
    /// <summary>
    /// A pattern for a loader class that is instantiated by the configurator and subsequently packages register themselves.
    /// Upon registration, they create their corresponding configurator core and GUI parts.
    /// </summary>
    public interface ILoader
    {
        /// <summary>
        /// The package that this loader represent
        /// </summary>
        PackageIdentifier Package { get; }

        /// <summary>
        /// Creates the package configurator core instance.
        /// </summary>
        /// <returns>The package configurator core instance.</returns>
        IPackageConfiguratorCore CreatePackageConfiguratorCore();

        /// <summary>
        /// Creates the package configurator GUI instance.
        /// </summary>
        /// <returns>The package configurator GUI instance.</returns>
        IPackageConfiguratorGui CreatePackageConfiguratorGui();

        /// <summary>
        /// Returns the XML content definitions of the current type of device package.
        /// This is needed to determine which elements and enumeration values allowed in the configuration XML.
        /// Only called once, so you can create a new XmlDocument each time.
        /// </summary>
        /// <returns>XML document containing the content definition.</returns>
        XmlDocument GetContentDefinition();

        /// <summary>
        /// Registers the graph node builders.
        /// </summary>
        void RegisterGraphNodeBuilders();

        /// <summary>
        /// Registers the tree node builders.
        /// </summary>
        void RegisterTreeNodeBuilders();

        /// <summary>
        /// Loads additional configuration pages.
        /// </summary>
        void Load();
    }
}
