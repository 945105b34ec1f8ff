/*
 * Builds fresh default configurations. The base version sets a revision and a fallback name. The
 * protection variant returns that base unchanged, and the monitoring variant adds a default data
 * storage group and one machine train to it.
 */
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Properties;
using static ch.AlraBex.Lantaria.Localization.Packages.Common.Base;


namespace ch.AlraBex.Lantaria.Common.Configuration
{

    public static class LantariaConfigurationHelper
    {
        #region Public Methods

        #region Public Methods - Static; is used in dependency tripping and export files

        /// <summary>
        /// Get default new configuration for Protection system.
        /// The min configuration supposed to be the same as for conventional system
        /// </summary>
        public static LantariaConfiguration GetNewDefaultProtectionConfiguration(int revision = 0, string name = null)
        {
            // No nodes are added, so a protection configuration matches the base default for the
            // same revision and name.
            return GetNewDefaultConfiguration(revision, name);
        }

        public static LantariaConfiguration GetNewDefaultMonitoringConfiguration(int revision = 0, string name = null)
        {
            LantariaConfiguration lantariaConfiguration = GetNewDefaultConfiguration(revision, name);
            // Expects the new configuration to already hold non-null DataLogging.DataGroups and
            // MachineryContainerChildren collections; the group name is a resource string from the
            // Localization package.
            lantariaConfiguration.DataLogging.DataGroups.Add(
                new DataStorageGroup
                {
                    Name = MonitoringConfiguration_DataStorageGroup_DefaultName
                });
            MachineTrain machineTrain;
            // The train's name is computed while the train is being constructed, before Add runs,
            // so the incremental naming sees only the nodes already in this configuration and not
            // the new train.
            lantariaConfiguration.MachineryContainerChildren.Add(
                machineTrain = new MachineTrain
                {
                    Name = ConfigurationNodeHelper.GetIncrementalDefaultName(
                        new LantariaConfiguration[] { lantariaConfiguration },
                        ConfigurationNodeTypeProvider.MachineTrain.Name),
                    ReferenceDirection = ch.AlraBex.Lantaria.Properties.Resources.DefaultShaftReferenceDirection
                });
            return lantariaConfiguration;
        }

        public static LantariaConfiguration GetNewDefaultConfiguration(int revision = 0, string? name = null)
        {
            LantariaConfiguration lantariaConfiguration = new LantariaConfiguration(revision)
            {
                Name = name ?? CymeDorConfiguration_DefaultName
            };
            return lantariaConfiguration;
        }

        #endregion Public Methods - Static

        #endregion

    }
}
