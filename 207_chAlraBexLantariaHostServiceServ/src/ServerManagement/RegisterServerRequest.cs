using ProtoBuf;
using System.ServiceProcess;

namespace ch.AlraBex.Lantaria.HostService.Services.ServerManagement
{
    /// <summary>
    /// Represents a request for registering a VSRTrend server.
    /// </summary>
    [ProtoContract]
    public class RegisterServerRequest
    {
        /// <summary>
        /// Gets the file path.
        /// </summary>
        /// <value>
        /// The file path.
        /// </value>
        [ProtoMember(1)]
        public string FilePath { get; private set; }

        /// <summary>
        /// Gets the Windows NT service start mode. The setting must be Automatic or Manual.
        /// </summary>
        /// <value>
        /// The start mode.
        /// </value>
        [ProtoMember(2)]
        public ServiceStartMode StartMode { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegisterServerRequest" /> class.
        /// </summary>
        private RegisterServerRequest()
        {
            // Required for Protobuf
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegisterServerRequest" /> class.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="startMode">The Windows NT service start mode. The setting must be Automatic or Manual.</param>
        public RegisterServerRequest(string filePath, ServiceStartMode startMode)
        {
            FilePath = filePath;
            StartMode = startMode;
        }
    }
}
