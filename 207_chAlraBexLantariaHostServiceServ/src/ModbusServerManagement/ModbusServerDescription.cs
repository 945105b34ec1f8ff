using ch.AlraBex.Lantaria.SystemConfiguration;
using System.ServiceProcess;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.ModbusServerManagement
{
    /// <summary>
    /// Contains the description of a LANTARIA modbus server instance.
    /// </summary>
    /// <remarks>
    /// Each server instance has a unique identifier and is used to create a unique service name.
    /// Several configurations and database can be associated to a server instance.
    /// </remarks>
    [ProtoContract(AsReferenceDefault = true)]
    public class ModbusServerDescription
    {
        private const string EXTENSION_MODBUS_DB_FILE = ".vsmbudb";

        [ProtoMember(1)]
        private string _instanceName;

        [ProtoMember(2)]
        private string _projectLocation;

        public string ProjectLocation
        {
            get => _projectLocation;
            set
            {
                _projectLocation = value;
                SetSystemConfigurationFile();
            }
        }

        public string InstanceName
        {
            get => _instanceName;
            set
            {
                _instanceName = value;
                SetSystemConfigurationFile();
            }
        }


        [ProtoMember(3)]
        public ServiceStartMode StartMode { get; set; }

        [ProtoMember(4)]
        public ModbusServerState State { get; set; }


        [ProtoMember(5)]
        public int Port { get; set; }

        [ProtoMember(6)]
        public string DatabaseFileName { get; private set; }

        [ProtoMember(7)]
        public string SystemConfigurationFile { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModbusServerDescription"/> class.
        /// </summary>
        public ModbusServerDescription()
        {
            // Required for protobuf
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModbusServerDescription" /> class.
        /// </summary>
        /// <param name="projectLocation">The location to store the description file.</param>
        /// <param name="instanceName">The instance name.</param>
        /// <param name="port">The modbud port.</param>
        /// <param name="databaseFileName">The database file name.</param>
        /// <param name="startMode">The Windows NT service start mode. The setting must be Automatic or Manual.</param>
        public ModbusServerDescription(string projectLocation, string instanceName, int port, string databaseFileName, ServiceStartMode startMode)
        {
            ProjectLocation = projectLocation;
            InstanceName = instanceName;
            Port = port;
            State = ModbusServerState.Unknown;
            StartMode = startMode;
            SetSystemConfigurationFile();
            DatabaseFileName = databaseFileName;
        }


        public void GenerateDatabaseFileName()
        {
            DatabaseFileName = InstanceName + EXTENSION_MODBUS_DB_FILE;
        }

        private void SetSystemConfigurationFile()
        {
            SystemConfigurationFile = ConstructFileInfo(InstanceName, SystemConfigurationManager.EXTENSION_SYSTEMS_FILE);
        }


        private string ConstructFileInfo(string fileName, string extension)
        {
            if (ProjectLocation == null || InstanceName == null)
            {
                return null;
            }
            return PathEx.CombineExt(_projectLocation, fileName, extension);
        }
    }
}
