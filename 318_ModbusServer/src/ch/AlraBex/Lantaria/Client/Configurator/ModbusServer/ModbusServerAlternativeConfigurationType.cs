/*
 * Describes the Modbus server configuration as its own file type. It defines how file dialogs
 * filter and name it, which root type it uses, how to create an empty one and how to recognise an
 * existing one.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ModbusServer;

namespace ch.AlraBex.Lantaria.Client.Configurator.ModbusServer
{
      class ModbusServerAlternativeConfigurationType : IAlternativeConfigurationType
    {
        public const string FILE_EXTENSION = "mscfg";

        public string Name
        {
            get { return Properties.Resources.ConfigurationTypeName; }
        }

        public string FileDialogFilter
        {
            // Builds a file dialog filter of the form description|*.mscfg, with the description
            // taken from resources.
            get { return $"{Properties.Resources.FileDialogFilterName}|*.{FILE_EXTENSION}"; }
        }

        public string FileDialogDefaultExt
        {
            // The default extension is returned without a leading dot.
            get { return $"{FILE_EXTENSION}"; }
        }

        public Type ConfigurationRootType
        {
            get { return typeof(global::ch.AlraBex.Lantaria.ModbusServer.ModbusServer); }
        }

        public IConfigurationRootNode CreateConfiguration()
        {
            return new global::ch.AlraBex.Lantaria.ModbusServer.ModbusServer();
        }

        public bool IsAlternativeConfigurationType(IConfigurationRootNode configuration)
        {
            // This is a type test, so subclasses of ModbusServer also count as this configuration
            // type.
            return configuration is global::ch.AlraBex.Lantaria.ModbusServer.ModbusServer;
        }
    }
}
