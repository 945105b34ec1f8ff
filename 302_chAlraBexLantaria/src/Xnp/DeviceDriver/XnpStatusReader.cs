/*
 * Base for readers that poll a device over an XNP socket for state and status values.
 * TryInitialize stores the socket, runs base setup, fetches the device's data packet description
 * and hands it to the parser. GetCurrentStatus relies on that stored socket, so it must follow a
 * successful TryInitialize. Subclasses supply the description request, the data request and the
 * performance counter.
 */
namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver;

using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Configuration.Hardware;
using Common.Configuration.Items;
using Common.Configuration.Items.States;
using Common.Configuration.Items.Status;
using Configuration.Utils.DataHandling;
using Logging;
using ch.AlraBex.Lantaria.Xnp.V2;

public abstract class XnpStatusReader : XnpReader<IEntityController>, IXnpStatusReader
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XnpStatusReader));
    private readonly IXnpStatusDataParser _statusDataParser;
    /// <summary>
    /// Set only in TryInitialize. GetCurrentStatus dereferences it with ! and would fail if called
    /// first.
    /// </summary>
    private IXnpSocket? _socket;

    protected XnpStatusReader(IDevice device, TimeSpan dataRate, IXnpStatusDataParser statusDataParser)
        : base(device, dataRate)
    {
        _statusDataParser = statusDataParser;
        InitializeEntityControllerEvents();
    }

    /// <summary>
    /// Lists state controllers first, followed by status controllers.
    /// </summary>
    public override IEnumerable<IEntityController> AvailableEntityControllers =>
        _statusDataParser.StateEntityControllers.Cast<IEntityController>()
            .Concat(_statusDataParser.StatusEntityControllers);

    public override XnpReaderType ReaderType => XnpReaderType.StatusReader;

    public override bool IsUsed
    {
        // A status reader always counts as used; the setter discards writes, so base code cannot
        // turn it off.
        get => true;
//        ReSharper disable once ValueParameterNotUsed
        protected set { }
    }

    public override bool TryInitialize(IXnpSocket? socket, DateTime startTime, XnpDataTimestampSetter dataTimestampSetter)
    {
        // A null socket throws rather than returning false. The socket is stored before base setup
        // runs, and the base's return value is not checked.
        _socket = socket ?? throw new ArgumentNullException(nameof(socket));

        base.TryInitialize(socket, startTime, dataTimestampSetter);
        string dataPacketDescription;

        try
        {
            dataPacketDescription = GetDataPacketDescription(_socket);
        }
        catch (NotSupportedException)
        {
            // A device that does not support this reader gives a warning, while any other failure
            // is logged as an error. Both return false and leave the parser uninitialized.
            _logger.Warning("Status reader not supported by device '{deviceName}'.", Device.Name);
            return false;
        }
        catch (Exception e)
        {
            _logger.Error(e, "Status reader was not initialized for device '{deviceName}'.", Device.Name);
            return false;
        }

        // The parser is initialized only once a description has been obtained.
        _statusDataParser.Initialize(dataPacketDescription);
        _logger.Trace("Status data description received from device:\n" + dataPacketDescription);
        return true;
    }

    public void GetCurrentStatus(
        DateTime timestamp,
        out IEnumerable<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>> stateValues,
        out IEnumerable<ILantariaStatusItem> statusItems)
    {
        var answerChunks = GetData(_socket!);

        // Only the last answer chunk is read, and only when its StatusId is 1. Otherwise both
        // outputs are empty.
        if (answerChunks.Any() && answerChunks.Last().StatusId == 1)
        {
            var sections = answerChunks.Last().Sections;
            stateValues = _statusDataParser.ReadStates(sections);
            statusItems = _statusDataParser.ReadStatus(sections, timestamp);

            // The counter grows by states plus status items together. For example, 3 states and 2
            // status items add 5.
            StatusItemsWrittenPerSecondPerformanceCounter.IncrementBy(
                stateValues.Count() + statusItems.Count());
        }
        else
        {
            stateValues = Array.Empty<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>>();
            statusItems = Array.Empty<ILantariaStatusItem>();
        }

        // The next poll is set to DataRate from now, whether or not data arrived.
        UpdateTime = LantariaEnvironment.Instance.Now.Add(DataRate);
    }

    protected abstract IPerformanceCounter StatusItemsWrittenPerSecondPerformanceCounter { get; }

    protected abstract string GetDataPacketDescription(IXnpSocket socket);

    protected abstract IEnumerable<V2.XnpMessage> GetData(IXnpSocket socket);
}
