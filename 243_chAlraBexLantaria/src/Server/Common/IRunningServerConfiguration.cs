using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Server.Common
{
    /// <summary>
    /// Server settings that are persisted as a defined object.
    /// </summary>
    public interface IRunningServerConfiguration : IDefinedObject
    {
        /// <summary>
        /// Gets or sets the used tcp ip port.
        /// </summary>
        /// <value>
        /// The used tcp ip port.
        /// </value>
        ushort UsedTcpIpPort { get; set; }
    }
}
