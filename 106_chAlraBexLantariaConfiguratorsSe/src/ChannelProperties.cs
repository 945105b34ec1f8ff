/*
 * Abstract base of the single, dual and quad channel settings, holding processing properties and
 * the selected processing block, while each subclass reports its channel type and resets its
 * sensor-chain parameters.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core
{
    public abstract class ChannelProperties : Bindable
    {
        public IProcessingProperties ProcessingProperties { get; set; }

        public ProcessingBlockDescriptor SelectedProcessing { get; set; }

        public abstract ChannelType ChannelType { get; }

        protected ChannelProperties()
        {
        }

        public abstract void ResetSensorChainParameters();
    }
}
