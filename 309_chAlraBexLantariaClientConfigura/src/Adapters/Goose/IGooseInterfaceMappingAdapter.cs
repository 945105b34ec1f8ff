/*
 * Extends the common mapping adapter with a Goose integer address, the underlying configuration
 * object, and dead-band and time-stamp switches.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters.Goose
{
    public interface IGooseInterfaceMappingAdapter : Adapters.ICommunicationInterfaceMappingAdapter
    {
        int Address { get; set; }

        object ConfigurationObject { get; }

        bool DefaultDeadBand { get; set; }

        bool IsTimeStampEnable { get; set; }
    }
}
