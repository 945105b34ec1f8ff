/*
 * Polls the module voltages and temperatures data class for an MPC4 Series 2 device through the
 * shared main service. The base reader calls GetDataPacketDescription and GetData with a socket,
 * and both use DataClassId.ModuleVoltagesTemperaturesData with the device name. A per-device
 * performance counter is created in the constructor.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2;

using MainService = ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.Readers
{
    public class Mpc4g2VoltagesTemperaturesDataReader : XnpVoltagesTemperaturesDataReader
    {
        public override string Name { get; } = "MPC4 Series 2 Voltage/Temperature Reader";

        /// <summary>
        /// Static, so every instance shares this one-entry MinValue list, which is sent unchanged
        /// with each GetData request; changing it would affect all instances.
        /// </summary>
        private static readonly List<XnpDateTime> _timestamps = new List<XnpDateTime> { XnpDateTime.MinValue };

        protected override IPerformanceCounter DataItemsWrittenPerSecondPerformanceCounter { get; }

        public Mpc4g2VoltagesTemperaturesDataReader(
            IDevice device,
            TimeSpan dataRate,
            IXnpVoltagesTemperaturesDataParser dataParser)
            : base(device, dataRate, dataParser)
        {
            // The counter instance name is the pattern formatted with device.Name, which keeps the
            // counters of different devices separate under the same category text.
            DataItemsWrittenPerSecondPerformanceCounter = ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.IPerfCounter.CounterCreator.CreateCounterInstance("LANTARIA MPC4 Series 2 Device Reader Status Items Written by Driver per Second", String.Format(ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.IPerfCounter.CounterInstanceNamePattern, device.Name));
        }

        protected override string GetDataPacketDescription(IXnpSocket socket)
        {
            return MainService.GetPacketDescription.Execute(socket, DataClassId.ModuleVoltagesTemperaturesData, Device.Name);
        }

        protected override IEnumerable<XnpMessage> GetData(IXnpSocket socket)
        {
            // Requests with channel 0 and the shared timestamp list, the same request shape the
            // status reader uses.
            return MainService.GetData.Execute(socket, DataClassId.ModuleVoltagesTemperaturesData, 0, _timestamps, Device.Name);
        }
    }
}
