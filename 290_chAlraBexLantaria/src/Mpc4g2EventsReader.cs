/*
 * Reads event data from one device over an XNP socket. It asks for the events packet description,
 * finds which timestamps the device holds in a time window, and fetches the events for the
 * timestamps chosen. These protected overrides are reached through the base XnpEventsReader. The
 * class also owns a per-device performance counter, created in the constructor and released in
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Driver;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using static ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService.Mpc4g2ChannelIdFactory;
using GetDataCommand = ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService.GetData;

internal class Mpc4g2EventsReader : XnpEventsReader
{
    public override string Name => StringTable.Get(58547);

    protected override IPerformanceCounter EventItemsWrittenPerSecondPerformanceCounter { get; }

    public override void Dispose()
    {
        // The base reader is disposed before the counter. The null-conditional call skips the
        // counter if the creator returned null.
        base.Dispose();

        EventItemsWrittenPerSecondPerformanceCounter?.Dispose();
    }

    protected override void ComputeNewDataRate()
    {
    }

    protected override string GetDataPacketDescription(IXnpSocket socket)
    {
        return GetPacketDescription.Execute(
            socket,
            DataClassId.Events,
            Device.Name
        );
    }

    protected override bool TryGetDataAvailability(IXnpSocket socket, XnpDateTime from, XnpDateTime to,
        out DataAvailability dataAvailability)
    {
        // Queries availability for the events data class with no channel filter, limited to this
        // device's name and the from/to window.
        IEnumerable<GetDataAvailabilityResponseMessage> responses = GetDataAvailability.Execute(
            socket,
            DataClassId.Events,
            NoChannelList,
            from,
            to,
            Device.Name
        );

        // Exactly one response is expected. Zero or several responses throw instead of picking one
        // or merging them.
        if (responses.Count() != 1)
        {
            throw new InvalidOperationException(StringTable.Get(58645));
        }

        IEnumerable<XnpDateTime> timestamps = responses.First()
            .DataAvailability;

        // An empty timestamp list yields false with a null availability, so callers must check the
        // return value before using the out value.
        if (timestamps.Any())
        {
            dataAvailability = new DataAvailability(timestamps, 0);

            return true;
        }

        dataAvailability = null;
        return false;
    }

    protected override IEnumerable<XnpMessage> GetData(IXnpSocket socket, IEnumerable<XnpDateTime> timestamps)
    {
        // Requests events for exactly the timestamps given and returns the device's XnpMessage
        // replies as they arrive.
        return GetDataCommand.Execute(
            socket,
            DataClassId.Events,
            0,
            timestamps,
            Device.Name
        );
    }

    public Mpc4g2EventsReader(IDevice device, TimeSpan dataRate,
            IXnpEventsDataParser eventsDataParser) : base(device, dataRate, eventsDataParser)
        {
            // The instance name is the shared Mpc4g2 instance-name pattern filled with the device
            // name, so each device gets its own counter instance.
            EventItemsWrittenPerSecondPerformanceCounter = ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.IPerfCounter.CounterCreator.CreateCounterInstance(
                StringTable.Get(58681),
                string.Format(ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.IPerfCounter.CounterInstanceNamePattern, device.Name)
            );
        }
}
