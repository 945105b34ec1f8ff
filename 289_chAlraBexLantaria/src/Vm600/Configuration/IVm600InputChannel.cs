/*
 * Extends an input channel with VM600 details: the owning card, sensitivity, sensor-OK check
 * limits and delay, and sensor power supply options. It also covers the signal transmission mode
 * and a DC input data entity. A tacho variant joins the tacho, auxiliary and VM600 channel
 * contracts and adds a settable detection edge.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Configuration
{
    public interface IVm600InputChannel : IInputChannel
    {
        IVm600Card Device { get; }

        PhysicalValue SensitivityElectricalValue { get; }

        Unit SensitivityPhysicalUnit { get; }

        /// <summary>
        /// The upper and lower limits together with SensorOkCheckDelay make up the sensor-OK check
        /// settings.
        /// </summary>
        PhysicalValue SensorOkCheckUpperLimit { get; }

        PhysicalValue SensorOkCheckLowerLimit { get; }

        Duration SensorOkCheckDelay { get; }

        IEnumerable<PhysicalValue> SensorPowerSupplyPossibleValues { get; }

        /// <summary>
        /// SensorPowerSupply is the only settable member of this interface.
        /// </summary>
        PhysicalValue SensorPowerSupply { get; set; }

        bool SensorPowerSupplyAvailable { get; }

        SignalTransmissionMode SignalTransmissionMode { get; }

        IVm600DeviceScalarDataEntity DcInputDataEntity { get; }
    }

    public interface IVm600TachoInputChannel : ITachoInputChannel, IVm600AuxiliaryInputChannel, IVm600InputChannel
    {
        EdgeOfDetection EdgeDetection { get; set; }
    }
}
