using System;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    /// <summary>
    /// A pattern for a configuration type other than the default one.
    /// </summary>
    public interface IAlternativeConfigurationType
    {
        /// <summary>
        /// Name of the configuration type.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Filter used in file dialogs.
        /// </summary>
        string FileDialogFilter { get; }

        /// <summary>
        /// Default extension used in file dialogs.
        /// </summary>
        string FileDialogDefaultExt { get; }

        /// <summary>
        /// Type of the configuration root.
        /// </summary>
        Type ConfigurationRootType { get; }

        /// <summary>
        /// Creates a new configuration of this type.
        /// </summary>
        /// <returns>The created configuration root.</returns>
        IConfigurationRootNode CreateConfiguration();

        /// <summary>
        /// Determines if the given configuration is of this type.
        /// </summary>
        /// <param name="configuration">The configuration to check.</param>
        /// <returns><see langword="true"/> if the configuration is of this type; otherwise, <see langword="false"/>.</returns>
        bool IsAlternativeConfigurationType(IConfigurationRootNode configuration);
    }
}
