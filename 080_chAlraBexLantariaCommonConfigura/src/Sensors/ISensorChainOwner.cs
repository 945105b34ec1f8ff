/*
 * Configuration node that holds one replaceable sensor chain and raises property change
 * notifications.
 */
using System.ComponentModel;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;

namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors
{
    public interface ISensorChainOwner : IConfigurationNode, INotifyPropertyChanged
    {
        ISensorChain SensorChain { get; set; }
    }
}
