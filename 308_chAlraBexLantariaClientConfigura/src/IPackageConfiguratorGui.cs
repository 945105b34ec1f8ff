using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    /// <summary>
    /// A pattern for the GUI part of a package configurator.
    /// </summary>
    public interface IPackageConfiguratorGui
    {
        /// <summary>
        /// The core part of the package configurator.
        /// </summary>
        IPackageConfiguratorCore PackageConfiguratorCore { get; set; }

        /// <summary>
        /// The parent control.
        /// </summary>
        Control ParentControl { get; set; }

        /// <summary>
        /// The package that this GUI represents.
        /// </summary>
        PackageIdentifier PackageIdentifier { get; }
    }
}
