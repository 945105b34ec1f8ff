/*
 * Polls an XMX device for its status packet and turns it into pairs of state entity identifier and
 * state value. The constructor builds a StatusParser, which also supplies the available
 * controllers and the device time information, and creates a counter for this device.
 * TryInitialize must run before GetCurrentStatus, because it stores the socket and gives the
 * parser the device's packet description. Each GetCurrentStatus call requests the status class on
 * channel 0, parses only the last response when its status is Ok, and adds the number of parsed
 * items to the counter.
 */
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using PerformanceCounter = ch.AlraBex.Lantaria.Vm600.Driver.Acquisition.PerformanceCounter.PerformanceCounter;

#pragma warning disable CA1416 // This call site is reachable on all platforms. 'PerformanceCounter' is unsupported on: 'ios', 'maccatalyst', 'tvos'

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.Readers;

/// <summary>
///   Status Reader for Xmx driver.
/// </summary>
public class StatusReader : Reader<IStateEntityController>, IStatusReader
{

  #region Fields

  /// <summary>
  /// Assigned in TryInitialize and null until then, so GetCurrentStatus relies on that call having
  /// happened first.
  /// </summary>
  private IXnpSocket _socket; //Only set once

  private readonly IDevice _device; //Only set once

  private readonly IPerformanceCounter _statusDataItemWrittenPerSecond;

  private readonly StatusParser _statusParser;

  /// <summary>
  /// Static, so every instance shares it; nothing here adds to it, so each status request passes
  /// the same empty timestamp list.
  /// </summary>
  private static readonly List<DateTime> _dateTime = new();

  #endregion

  #region Properties

  /// <inheritdoc />
  public override IEnumerable<IStateEntityController> AvailableEntityControllers => _statusParser.StateEntityControllers;


  /// <inheritdoc />
  public override string Name => "Status Reader";

  /// <inheritdoc />
  public override XnpReaderType ReaderType => XnpReaderType.StatusReader;

  #endregion

  #region IXnpReader implementation

  /// <inheritdoc />
  public DateTime StatusTime => _statusParser.FpgaTime;

  /// <summary>
  /// Like StatusTime and HasTimeInformation, this is read straight from the parser, so it reflects
  /// whatever the parser derived from the last status packet it read.
  /// </summary>
  public TimeSpan DifferenceBetweenDeviceAndHost => _statusParser.DifferenceBetweenDeviceAndHost;

  public bool HasTimeInformation => _statusParser.HasTimeInformation;


  #endregion

  #region Ctor

  public StatusReader(IDevice device, TimeSpan statusPollingRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider) : base(statusPollingRate)
  {
    this._device = device;
    _statusParser = new StatusParser(device, dataProviderEntityControllersProvider);
    InitializeEntityControllerEvents();

    // The counter instance name is built from the device name, so each device's status reader is
    // counted separately.
    _statusDataItemWrittenPerSecond = PerformanceCounter.CounterCreator.CreateCounterInstance(PerformanceCounter.STATES_ACQUIRED_PER_SECOND, string.Format(PerformanceCounter.CounterInstanceNamePattern, device.Name));
  }

  #endregion

  #region IReader<IStateEntityController> implementation

  /// <inheritdoc />
  public override bool TryInitialize(IXnpSocket socket, DateTime startTime, XnpDataTimestampSetter dataTimestampSetter)
  {
    _socket = socket ?? throw new ArgumentNullException("Socket may not be null when initializing XMX reader!");

    base.TryInitialize(socket, startTime, dataTimestampSetter);
    // The parser needs the device's own packet description before it can read any status packet.
    string packetDescriptionString = GetPacketDescription.Execute(socket, Xmc16DataClassId.XmxStatus, _device.Name);
    _statusParser.Initialize(packetDescriptionString);
    // Returns true whenever no exception is thrown, so failures reach the caller as exceptions.
    return true;
  }

  /// <inheritdoc />
  public IEnumerable<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>> GetCurrentStatus()
  {
    var response =  DataReader.GetData(_socket, Xmc16DataClassId.XmxStatus, 0, _dateTime, _device.Name); //Channel ID is 0 as status packet for XMX is not channel specific.
    // Only the last response is considered. An empty response list or a last status other than Ok
    // gives an empty result rather than an exception.
    if (response.Any() && response.Last().StatusId == (ushort)XnpStatusId.Ok)
    {
      var items = _statusParser.Read(response.Last().Sections);
      _statusDataItemWrittenPerSecond.IncrementBy(items.Count());
      return items;
    }

    return [];
  }

  /// <inheritdoc />
  public override void Dispose()
  {
    base.Dispose();
    _statusDataItemWrittenPerSecond?.Dispose();
  }

  /// <inheritdoc />
  protected override void ComputeNewDataRate()
  {
    //Do nothing
  }
  #endregion
}
