/*
 * Polls the device's status data class through the shared main service and reports items written
 * through a per-device performance counter. The base reader calls GetDataPacketDescription and
 * GetData with a socket, and both calls use DataClassId.Status and the device name. Rate
 * recomputation is turned off, and Dispose releases the counter after the base has been disposed.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;

using MainService = ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2
{
    internal class Mpc4G2StatusReader : XnpStatusReader
        {
            /// <summary>
            /// Static, so one list with a single XnpDateTime.MinValue entry is shared by every
            /// instance and sent on each GetData call; mutating it would affect all status readers.
            /// </summary>
            private static readonly List<XnpDateTime> _timestamps = new List<XnpDateTime>{XnpDateTime.MinValue};

            protected override IPerformanceCounter StatusItemsWrittenPerSecondPerformanceCounter { get; }

            public override string Name => "MPC4 Series 2 Status Reader";

            public Mpc4G2StatusReader(IDevice device, TimeSpan dataRate, IXnpStatusDataParser statusDataParser)
                : base(device, dataRate, statusDataParser)
            {
                // The instance name comes from formatting CounterInstanceNamePattern with
                // device.Name, which gives each device its own counter under the shared category
                // text.
                StatusItemsWrittenPerSecondPerformanceCounter = ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.IPerfCounter.CounterCreator.CreateCounterInstance("LANTARIA MPC4 Series 2 Reader Status Items Written by Driver per Second", String.Format(ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.IPerfCounter.CounterInstanceNamePattern, device.Name));
            }

            public override void Dispose()
            {
                base.Dispose();
                // The null-conditional call skips disposal when counter creation returned null.
                StatusItemsWrittenPerSecondPerformanceCounter?.Dispose();
            }

            /// <summary>
            /// The empty override stops the base from changing the rate, so polling keeps the rate
            /// the base already holds.
            /// </summary>
            protected override void ComputeNewDataRate()
            {
                // Nothing to do
            }

            protected override string GetDataPacketDescription(IXnpSocket socket)
            {
                return MainService.GetPacketDescription.Execute(socket, DataClassId.Status, Device.Name);
            }

            protected override IEnumerable<XnpMessage> GetData(IXnpSocket socket)
            {
                // Channel argument 0 together with the shared single-timestamp list forms the
                // whole status request.
                return MainService.GetData.Execute(socket, DataClassId.Status, 0, _timestamps, Device.Name);
            }
        }
}
