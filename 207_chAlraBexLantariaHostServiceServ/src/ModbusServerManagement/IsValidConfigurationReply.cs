using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.ModbusServerManagement
{
    /// <summary>
    /// Represents a response to a request for validation of a configuration file.
    /// </summary>
    [ProtoContract]
    public class IsValidConfigurationReply
    {
        /// <summary>
        /// Gets a value indicating whether this configuration file is valid.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </value>
        [ProtoMember(1)]
        public bool IsValid { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="IsValidConfigurationReply" /> class.
        /// </summary>
        private IsValidConfigurationReply()
        {
            // Required for Protobuf
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IsValidConfigurationReply" /> class.
        /// </summary>
        /// <param name="isValid">The value indicating whether this configuration file is valid.</param>
        public IsValidConfigurationReply(bool isValid)
        {
            IsValid = isValid;
        }
    }
}
