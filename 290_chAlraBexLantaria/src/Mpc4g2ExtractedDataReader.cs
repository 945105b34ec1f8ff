/*
 * Abstract base for readers that pull extracted data from one device over XNP. Derived classes
 * pass in the device, the data rate and the parser through the protected constructor. The shared
 * steps query the packet description, the timestamps available in a window and the data for chosen
 * timestamps. Each of these calls uses the reader's DataClassId and the device name. The class
 * also owns a per-device performance counter, created in the constructor and disposed after the
 * base reader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using static ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService.Mpc4g2ChannelIdFactory;
using GetDataCommand = ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService.GetData;

internal abstract class Mpc4g2ExtractedDataReader : XnpExtractedDataReader
{
    public override string Name => StringTable.Get(58786);

    protected override IPerformanceCounter DataItemsWrittenPerSecondPerformanceCounter { get; }

    public override void Dispose()
    {
        // Base disposal runs first; the counter is released after it, and only if one was created.
        base.Dispose();

        DataItemsWrittenPerSecondPerformanceCounter?.Dispose();
    }

    protected override string GetDataPacketDescription(IXnpSocket socket)
    {
        return GetPacketDescription.Execute(
            socket,
            DataClassId,
            Device.Name
        );
    }

    protected override bool TryGetDataAvailability(IXnpSocket socket, XnpDateTime from, XnpDateTime to,
        out DataAvailability dataAvailability)
    {
        // Asks the device which timestamps it stores between from and to for this data class, with
        // no channel list.
        IEnumerable<GetDataAvailabilityResponseMessage> responses = ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService.GetDataAvailability.Execute(
            socket,
            DataClassId,
            NoChannelList,
            from,
            to,
            Device.Name
        );


        // Any response count other than one throws, so a missing or repeated reply never becomes
        // an availability.
        if (responses.Count() != 1)
        {
            throw new InvalidOperationException(StringTable.Get(57715));
        }

        IEnumerable<XnpDateTime> timestamps = responses.First()
            .DataAvailability;

        // Only a non-empty timestamp list produces an availability object. Otherwise the out value
        // is null and the method returns false.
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
        // Fetches the data for the listed timestamps of this reader's data class and device.
        return GetDataCommand.Execute(
            socket,
            DataClassId,
            0,
            timestamps,
            Device.Name
        );
    }

    protected Mpc4g2ExtractedDataReader(IDevice device, TimeSpan dataRate,
        IXnpExtractedDataParser dataParser) : base(device, dataRate, dataParser)
    {
        // The counter name comes from the string table, and the instance name is the shared
        // pattern filled with the device name.
        DataItemsWrittenPerSecondPerformanceCounter = ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.IPerfCounter.CounterCreator.CreateCounterInstance(
            StringTable.Get(58774),
            string.Format(ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.IPerfCounter.CounterInstanceNamePattern, device.Name)
        );
    }
}
