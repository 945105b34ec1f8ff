/*
 * Reads device data over an Xnp socket and turns it into timestamped data items through an
 * injected parser. TryInitialize must run first: it stores the socket and gives the parser the
 * packet layout that a subclass fetches from the device. GetData then asks the subclass for
 * messages on that socket and passes the sections of each message with status 1 to the parser. A
 * shared lock keeps initialization and reading from overlapping, and the availability queries are
 * not supported.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver;

public abstract class XnpDeviceDataReader : XnpDataReader
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XnpDeviceDataReader));

    /// <summary>
    /// Guards _socket and the parser state between TryInitialize and GetData.
    /// </summary>
    private readonly object _lock = new();

    private readonly IXnpExtractedDataParser _dataParser;

    private IXnpSocket _socket;

    protected XnpDeviceDataReader(Common.Configuration.Hardware.IDevice device, TimeSpan dataRate, IXnpExtractedDataParser dataParser) : base(device, dataRate)
    {
        _dataParser = dataParser;

        InitializeEntityControllerEvents();
    }

    public override IEnumerable<IDataEntityController> AvailableEntityControllers
    {
        get
        {
            return _dataParser.DataEntityControllers;
        }
    }

    /// <summary>
    /// Returns false only when the layout request or the parser setup throws NotSupportedException,
    /// and other exceptions reach the caller. Even when it returns false, _socket has already been
    /// replaced.
    /// </summary>
    public override bool TryInitialize(IXnpSocket socket, DateTime startTime, XnpDataTimestampSetter dataTimestampSetter)
    {
        if (socket is null) throw new ArgumentNullException(nameof(socket));

        lock (_lock)
        {
            base.TryInitialize(socket, startTime, dataTimestampSetter);

            _socket = socket;

            try
            {
                var dataPacketLayout = GetDataPacketDescription(socket);

                _dataParser.Initialize(dataPacketLayout, dataTimestampSetter);
            }
            catch (NotSupportedException cx)
            {
                _logger.Warning(cx, Properties.Strings.EmemError_FailedToGetDataPacketDescription);
                return false;
            }
        }

        return true;
    }
    /// <summary>
    /// The subclass reads the packet layout description from the device. Throwing
    /// NotSupportedException here makes TryInitialize return false.
    /// </summary>
    protected abstract string GetDataPacketDescription(IXnpSocket socket);

    /// <summary>
    /// Reads only the used entities (allData is false) with the current clock offset, then drops
    /// the timestamps.
    /// </summary>
    public override IEnumerable<ILantariaDataItem> GetUsedDataAccordingToItsAvailability()
    {
        return GetData(false, DataTimestampSetter.ClockConverter.GetConversionOffset()).Select(i=>i.Item2);
    }

    public override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailability(XnpDateTime from, XnpDateTime to, IEnumerable<byte> channels)
    {
        throw new NotSupportedException();
    }
    public override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityAccordingToConfiguration(bool allData, XnpDateTime from, XnpDateTime to)
    {
        throw new NotSupportedException();
    }

    public override IEnumerable<Tuple<XnpDateTime, ILantariaDataItem>> GetData(bool allData, TimeSpan deviceToServerConversionOffset, params DataAvailability[] dataAvailability)
    {
        // Any availability filter is rejected, so callers must pass none.
        if (dataAvailability.Length != 0) throw new ArgumentException(Properties.Strings.EmemErrorMessage_NotSupportedParameter, Properties.Strings.EmemErrorMessage_ParameterNotSupportedDueToControllerRules);

        var dataItems = new List<Tuple<XnpDateTime, ILantariaDataItem>>();

        // Without allData, the socket is not read unless at least one controller is used, so an
        // empty list is returned.
        if (allData || _dataParser.DataEntityControllers.Count(e => e.IsUsed) > 0)
        {
            lock (_lock)
            {
                var messages = GetData(_socket);
                foreach (var message in messages)
                {
                    // A per-message try means one failed extraction keeps the items collected from
                    // earlier messages and still lets later messages be processed.
                    try
                    {
                        // Status 1 marks a successful transfer. Other statuses are logged at debug
                        // level and skipped.
                        if (message.StatusId == 1)
                        {
                            var items = _dataParser.CreateItems(allData, message.Sections, deviceToServerConversionOffset);

                            dataItems.AddRange(items);
                        }
                        else
                        {
                            _logger.Debug(Properties.Strings.EmemMessage_TranmissionOfDataNotSuccessfulFmt, Device.Name, message.StatusId);
                        }
                    }
                    catch (Exception cx)
                    {
                        _logger.Error(cx, Properties.Strings.EmemErrorMessage_ExtractingDataFailedForDevice_FmtStr, Device.Name);
                    }
                }
            }
        }

        return dataItems;
    }

    /// <summary>
    /// The subclass fetches the pending messages; this is called while the lock is held.
    /// </summary>
    protected abstract IEnumerable<V2.XnpMessage> GetData(IXnpSocket socket);
}
