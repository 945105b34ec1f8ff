using ProtoBuf;
using System.ServiceProcess;

namespace ch.AlraBex.Lantaria.HostService.Services.ServerManagement
{
    /// <summary>
    /// Represents a request for creating a VSRTrend server.
    /// </summary>
    [ProtoContract]
    public class CreateServerRequest
    {
        /// <summary>
        /// Gets the project location.
        /// </summary>
        /// <value>
        /// The project location.
        /// </value>
        [ProtoMember(1)]
        public string ProjectLocation { get; private set; }

        /// <summary>
        /// Gets the instance name.
        /// </summary>
        [ProtoMember(2)]
        public string InstanceName { get; private set; }

        /// <summary>
        /// Gets the Windows NT service start mode. The setting must be Automatic or Manual.
        /// </summary>
        /// <value>
        /// The start mode.
        /// </value>
        [ProtoMember(3)]
        public ServiceStartMode StartMode { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateServerRequest" /> class.
        /// </summary>
        private CreateServerRequest()
        {
            // Required for Protobuf
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateServerRequest" /> class.
        /// </summary>
        /// <param name="projectLocation">The absolute path and name of the directory where the server configuration XML files, trigger XML files and the SQL Server Compact database will be stored.</param>
        /// <param name="instanceName">The server instance that will act as service name.</param>
        /// <param name="startMode">The Windows NT service start mode. The setting must be Automatic or Manual.</param>
        public CreateServerRequest(string projectLocation, string instanceName, ServiceStartMode startMode)
        {
            ProjectLocation = projectLocation;
            InstanceName = instanceName;
            StartMode = startMode;
        }
    }
}
