/*
 * Event data for a configuration change: an operation id, version info and an optional
 * configuration identifier, all fixed at construction.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
    public class ConfigurationChangedArgs : EventArgs
    {
        public Guid OperationId { get; }

        public LantariaConfigurationVersionInfo LantariaConfigurationVersionInfo { get; }

        public LantariaConfigurationIdentifier ConfigurationIdentifier { get; }

        /// <summary>
        /// configurationIdentifier defaults to null, so handlers must allow ConfigurationIdentifier
        /// to be null.
        /// </summary>
        public ConfigurationChangedArgs(
            Guid operationId,
            LantariaConfigurationVersionInfo lantariaConfigurationVersionInfo,
            LantariaConfigurationIdentifier configurationIdentifier = null)
        {
            OperationId = operationId;
            LantariaConfigurationVersionInfo = lantariaConfigurationVersionInfo;
            ConfigurationIdentifier = configurationIdentifier;
        }
    }
}
