namespace ch.AlraBex.Lantaria.Common.Configuration
{
    using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
    using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
    using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
    using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
    using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
    using ch.AlraBex.Lantaria.Persistance.Definitions;

    /// <summary>
    /// A single channel node.
    /// </summary>
    public interface ISingleChannel : IChannel
    {
        /// <summary>
        /// Detailed information about the channel.
        /// </summary>
        IInputChannel InputChannel { get; set; }
    }
}
