/*
 * Describes the OPC server configuration as a save-as choice: it supplies dialog filter text, the
 * file extension, the root node type, a factory for new roots, and a type test for existing ones.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.OpcServer.Configuration;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.OpcServer.Properties;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcServer
{
    internal class SaveAsConfigurationType : IAlternativeConfigurationType
    {
        #region AlternativeConfigurationType members

        /// <summary>
        /// Stored without a leading dot, so both dialog properties below can reuse it.
        /// </summary>
        public const string FILE_EXTENSION = "opcscfg";

        public String Name
        {
            get { return Resources.ConfigurationTypeName; }
        }

        public String FileDialogFilter
        {
            // Yields "<filter name> (*.opcscfg)|*.opcscfg": display text, a pipe, then the match
            // pattern.
            get { return $"{Resources.FileDialogFilterName} (*.{FILE_EXTENSION})|*.{FILE_EXTENSION}"; }
        }

        public String FileDialogDefaultExt
        {
            get { return FILE_EXTENSION; }
        }

        public Type ConfigurationRootType
        {
            get { return typeof (OpcServerConfiguration); }
        }

        public IConfigurationRootNode CreateConfiguration(IIdProvider idProvider)
        {
            // Each call builds a fresh root tied to the given id provider.
            return new OpcServerConfiguration(idProvider);
        }

        public bool IsAlternativeConfigurationType(IConfigurationRootNode configuration)
        {
            // False for null; subclasses of OpcServerConfiguration also match.
            return configuration is OpcServerConfiguration;
        }

        #endregion
    }
}
