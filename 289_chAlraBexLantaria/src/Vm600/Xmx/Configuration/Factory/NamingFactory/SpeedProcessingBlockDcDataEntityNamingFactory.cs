/*
 * Names the location-domain scalar data entity of a speed monitoring section after the signal
 * transmission mode of the block's input channel: voltage mode gives the voltage default name,
 * anything else the current default name. IsApplicable narrows the speed naming factory's parent
 * check to this one entity, and its priority is 2024 against that factory's 1024.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.Factory;
using ch.AlraBex.Lantaria.Localization.Packages;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Factory.NamingFactory
{
    /// <summary>
    /// Naming factory customized for the speed dc data entities
    /// </summary>
    public class SpeedProcessingBlockDcDataEntityNamingFactory : INamingFactory
    {
        public int FactoryPriority => 2024;

        public string CreateDefaultName(IDataEntity dataEntity)
        {
            // The cast relies on IsApplicable having confirmed the parent type; on any other
            // parent it throws InvalidCastException.
            var inputChannel = ((Speed.XmxSpeedProcessingBlockMonitoringSection) dataEntity.Parent).ProcessingBlock
                .InputChannel;

            // A missing input channel selects the current name, as does any mode other than
            // Voltage.
            return inputChannel != null &&
                   inputChannel.SignalTransmissionMode == Common.Configuration.SignalTransmissionMode.Voltage
                ? Localization.Packages.Vm600.ProcessingBlocks.SpeedProcessingBlockDcDataEntityVoltage_DefaultName
                : Localization.Packages.Vm600.ProcessingBlocks.SpeedProcessingBlockDcDataEntityCurrent_DefaultName;
        }

        public bool IsApplicable(IDataEntity dataEntity)
        {
            return dataEntity is XmxScalarDomainDataEntity entity &&
                   entity.Parent is Speed.XmxSpeedProcessingBlockMonitoringSection &&
                   entity.DataEntityDomain == DataEntityDomain.Location;
        }
    }
}
