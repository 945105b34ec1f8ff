/*
 * Reads and writes a small app-settings file that holds a database file name, a server instance
 * name and a port. The constructor opens the given file through the .NET configuration API as a
 * mapped exe configuration and copies the three settings into read-only properties. It throws when
 * the file is absent, a key is missing or the port is not an integer, but falls back to
 * placeholder values when the file cannot be parsed at all. The static creator writes an empty
 * configuration root, then adds the three keys through the same API, so its output satisfies the
 * constructor.
 */
using ch.AlraBex.Lantaria.ModbusServer.Utils.Properties;
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml;

namespace ch.AlraBex.Lantaria.ModbusServer.Utils
{
    public class ModbusServerSystemConfiguration
    {
        #region Private Fields
        /// <summary>
        /// The reader and the writer share these key names, so changing one makes the constructor
        /// reject files written under the old name.
        /// </summary>
        private const string DATABASE_FILE_SETTING = "DatabaseFileName";

        private const string MODBUS_SERVER_NAME_SETTING = "ModbusServerName";

        private const string MODBUS_SERVER_PORT = "Port";

        private static readonly Logger _logger = LoggerProvider.GetLogger("ModbusServer");
        #endregion Private Fields


        #region Constructors  

        /// <summary>
        /// Gets data from system configuration file into data members
        /// of this instance
        /// </summary>
        /// <param name="systemConfigurationFile">System Configuration File path</param>
        public ModbusServerSystemConfiguration(FileInfo systemConfigurationFile)
        {
            // A missing file is reported before any parsing, with the full path given both in the
            // message and as the exception's file name.
            if (!systemConfigurationFile.Exists)
            {
                throw new FileNotFoundException(String.Format(Properties.Resources.Exception_ConfigurationFileNotFound, systemConfigurationFile.FullName),
                                systemConfigurationFile.FullName);
            }

            System.Configuration.Configuration systemConf = null;
            try
            {
                ExeConfigurationFileMap systemConfigurationFileMap = new ExeConfigurationFileMap();
                systemConfigurationFileMap.ExeConfigFilename = systemConfigurationFile.FullName;
                // A parse failure here raises ConfigurationErrorsException, which is the only
                // failure the catch below turns into placeholder values.
                systemConf = ConfigurationManager.OpenMappedExeConfiguration(systemConfigurationFileMap, ConfigurationUserLevel.None);
            }
            catch (ConfigurationErrorsException ex)
            {
                // For a file named plant.config, the instance name becomes "plant.config_" plus
                // the resource appendix plus "_".
                _logger.Error(ex);

                // We will proceed with null values for the settings so that the node still shows properly in the UI as an invalid config file   
                DataBaseFileName = Properties.Resources.Unknown_DBName;
            
                // Just to make sure we can distinguish different files in such a condition
                ModbusServerInstanceName = systemConfigurationFile.Name + @"_" + Properties.Resources.ConfigurationError_Node_Appendix + @"_";  
                // Port 0 marks the placeholder state, and the return skips the key checks so no
                // exception leaves the constructor.
                Port = 0;
                return;
            }

            // The keys are checked in a fixed order (database, name, port), so the first missing
            // one decides the exception message.
            if (systemConf.AppSettings.Settings.AllKeys.Contains(DATABASE_FILE_SETTING))
            {
                DataBaseFileName = systemConf.AppSettings.Settings[DATABASE_FILE_SETTING].Value;
            }
            else
            {
                throw new ConfigurationErrorsException(String.Format(Properties.Resources.Exception_KeyMissingInConfiguration, DATABASE_FILE_SETTING));
            }

            if (systemConf.AppSettings.Settings.AllKeys.Contains(MODBUS_SERVER_NAME_SETTING))
            {
                ModbusServerInstanceName = systemConf.AppSettings.Settings[MODBUS_SERVER_NAME_SETTING].Value;
            }
            else
            {
                throw new ConfigurationErrorsException(String.Format(Properties.Resources.Exception_KeyMissingInConfiguration, MODBUS_SERVER_NAME_SETTING));
            }

            if (systemConf.AppSettings.Settings.AllKeys.Contains(MODBUS_SERVER_PORT))
            {
                int port;
                // The value only has to parse as an Int32; for example "502" yields 502, while
                // "502a" throws.
                if (!Int32.TryParse(systemConf.AppSettings.Settings[MODBUS_SERVER_PORT].Value, out port))
                {
                    throw new ConfigurationErrorsException(String.Format(Properties.Resources.Exception_InvalidPort));
                }
                Port = port;
            }
            else
            {
                throw new ConfigurationErrorsException(String.Format(Properties.Resources.Exception_KeyMissingInConfiguration, MODBUS_SERVER_PORT));
            }
        }
        #endregion Constructors


        #region Public Properties		
        public string DataBaseFileName { get; }

        public string ModbusServerInstanceName { get; }

        public int Port { get; }
        #endregion Public Properties


        #region Public Methods      		
        /// <summary>
        /// Create a system configuration file
        /// </summary>
        /// <param name="systemConfigurationFile">System Configuration File path</param>
        /// <param name="databaseFileName">database file name</param>
        /// <param name="modbusServerName">modbus server name</param>
        /// <param name="port">port number of the modbus server</param>
        public static void CreateSystemConfigurationFile(FileInfo systemConfigurationFile, string databaseFileName, string modbusServerName, int port)
        {
            // Empty encoding and standalone arguments leave those attributes out, giving a plain
            // version-1.0 declaration.
            var xmlDoc = new XmlDocument();
            xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", string.Empty, string.Empty));

            var nodeFragenType = xmlDoc.CreateElement("configuration");
            xmlDoc.AppendChild(nodeFragenType);
            // Saving a bare configuration root first gives the configuration API a valid document
            // to load; any existing file at this path is overwritten.
            xmlDoc.Save(systemConfigurationFile.FullName);
            
            ExeConfigurationFileMap systemConfigurationFileMap = new ExeConfigurationFileMap();
            systemConfigurationFileMap.ExeConfigFilename = systemConfigurationFile.FullName;
            System.Configuration.Configuration systemConf = ConfigurationManager.OpenMappedExeConfiguration(systemConfigurationFileMap, ConfigurationUserLevel.None);
            // The keys go into a fresh, empty appSettings section, and Save writes them back to
            // the same mapped file. The port is stored as decimal text, so the constructor's
            // TryParse can read it back.
            systemConf.AppSettings.Settings.Add(DATABASE_FILE_SETTING, databaseFileName);
            systemConf.AppSettings.Settings.Add(MODBUS_SERVER_NAME_SETTING, modbusServerName);
            systemConf.AppSettings.Settings.Add(MODBUS_SERVER_PORT, port.ToString());
            systemConf.Save();
        }
        #endregion Public Methods
    }
}
