using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    /// <summary>
    /// A pattern for the core part of a package configurator, which sends and activates configurations.
    /// </summary>
    public interface IPackageConfiguratorCore
    {
        /// <summary>
        /// The package that this core represents.
        /// </summary>
        PackageIdentifier PackageIdentifier { get; }

        /// <summary>
        /// Called in order: InitializeConfigurationActivationCycle, then sending, then activation.
        /// The boolean results tell whether the cycle may continue.
        /// </summary>
        bool HasActivableElements(LantariaConfiguration configuration);

        void InitializeConfigurationActivationCycle();

        bool IsConfigurationActivationConfirmed(LantariaConfiguration configuration);

        bool SendConfigurationToActivableElements(LantariaConfiguration configuration);

        bool ActivateConfigurationToActivableElements();

        /// <summary>
        /// Called after a failed step. The result tells whether handling succeeded.
        /// </summary>
        bool HandleConfigurationError();
    }
}
