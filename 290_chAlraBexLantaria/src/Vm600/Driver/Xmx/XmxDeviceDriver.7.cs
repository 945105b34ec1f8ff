using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Configuration.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Auxiliary;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;
using ch.AlraBex.Lantaria.Xmc;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

using DataAvailability = ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.DataAvailability;
namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx
{
  public sealed partial class XmxDeviceDriver : DeviceDriver, IWaveformProvider
  {
    /// <summary>
    /// Throws if not started. While the acquisition checker reports an error, entities that control
    /// communication or are system generated are excluded. One data request is made per principal
    /// data class, and parallel results are merged under a lock on dataItems.
    /// </summary>
    private IEnumerable<ILantariaDataItem> GetDataItems(IEnumerable<XmxDataEntity> entities, DateTime from, DateTime to, TimeSpan dataRate)
    {
      if (!Started)
      {
        throw new InvalidOperationException("Data items are not available because data acquisition is stopped.");
      }
      IEnumerable<XmxDataEntity> availableEntities = entities.Where(delegate(XmxDataEntity e)
      {
        return !_dataAcquisitionChecker.Error || (!e.MustControlCommunication && !e.IsSystemGenerated);
      });
      List<ILantariaDataItem> dataItems = new List<ILantariaDataItem>();
      // Without a clock converter, timestamps cannot be converted, so nothing is returned.
      if ((object)_xmxClockConverter == null)
      {
        return Enumerable.Empty<ILantariaDataItem>();
      }
      TimeSpan conversionOffset = _xmxClockConverter.GetConversionOffset();
      Parallel.ForEach(availableEntities.GroupBy((XmxDataEntity e) => e.GetPrincipalModeDataClassId()), delegate(IGrouping<Xmc16DataClassId, XmxDataEntity> entityGroupping)
      {
        GetDataRequest dataRequest = new GetDataRequest((Xmc16DataClassId?)entityGroupping.Key, (ushort)100)
        {
          From = from,
          To = to
        };
        foreach (XmxDataEntity item in entityGroupping)
        {
          // Only channels that support the group's principal class are asked for.
          if (item.GetDataClassIds().Contains(entityGroupping.Key))
          {
            dataRequest.AddChannelId(item.ChannelId);
          }
        }
        GetDataResponse dataResponse = ((Xmc16)XmcXmx.Instance).GetData(_xmxDevice, dataRequest);
        if (dataResponse.DataAvailabilityEvents != null && dataResponse.DataAvailabilityEvents.Any())
        {
          Parallel.ForEach(dataResponse.DataAvailabilityEvents, delegate(Xmc16DataAvailabilityEvent xmcDataAvailabilityEvent)
          {
            ushort channelId = xmcDataAvailabilityEvent.ChannelId;
            _logger.Debug(Name + ": Device with Serial Number: " + _xmxDevice.SerialNumber + ", card type: " + (_xmxDevice.GetType().Name ?? "") + ", card number: " + Vm600ModuleExtension.GetModuleNumber((Vm600Module)_xmxDevice.Module) + ", channel id " + channelId + " - Received Data Availability event.", Array.Empty<object>());
            DataAvailability dataAvailability = new DataAvailability(((Xmc16Event)xmcDataAvailabilityEvent).Timestamps, channelId);
            DataAvailability adaptedDataAvailability = default(DataAvailability);
            if (TryAdaptDataAvailabilityToDataRate(dataAvailability, conversionOffset, dataRate, out adaptedDataAvailability))
            {
              _logger.Debug(Name + ": Device with Serial Number: " + _xmxDevice.SerialNumber + ", card type: " + (_xmxDevice.GetType().Name ?? "") + ", card number: " + Vm600ModuleExtension.GetModuleNumber((Vm600Module)_xmxDevice.Module) + ", channel id " + adaptedDataAvailability.ChannelId + " - DataAvailability adapted for data rate " + dataRate + ", Min time: " + adaptedDataAvailability.From + ", Max time: " + adaptedDataAvailability.To, Array.Empty<object>());
              Parallel.ForEach<PeakToPeakCalculationMode>(mPeakToPeakCalculationModes, delegate(PeakToPeakCalculationMode mode)
              {
                PeakToPeakCalculationModeDataProvider peakToPeakCalculationModeDataProvider = new PeakToPeakCalculationModeDataProvider(_xmxDevice.GetType().Name, (Xmc16Version)(byte)_xmxDevice.SocketVersion, (IXmcXmx)XmcXmx.Instance);
                List<ILantariaDataItem> responseItems = new List<ILantariaDataItem>();
                ushort deviceTimestampDivider = _xmxDevice.DeviceTimestampDivider;
                DateTime min = adaptedDataAvailability.From - conversionOffset;
                DateTime max = adaptedDataAvailability.To - conversionOffset;
                // The diagnostic buffer window covers at most the last
                // _dataTimestampSetterBufferLength (30 min) before max, and never starts before
                // min.
                DateTime bufferStart = new DateTime(Math.Max(max.Ticks - _dataTimestampSetterBufferLength.Ticks, min.Ticks));
                try
                {
                  DateTime last = DateTime.MinValue;
                  lock (dataItems)
                  {
                    // The latest item gathered so far by other parallel branches sets how far data
                    // already reaches.
                    if (dataItems.Any())
                    {
                      last = dataItems.Max((ILantariaDataItem i) => i.CreationTimestamp);
                    }
                  }
                  // Only when no gathered item is later than min is the end of stored data read.
                  // That lookup is made in device time (min minus the offset) and then shifted
                  // back by the offset.
                  if (min > last)
                  {
                    DataEntity dataEntity = _xmxDevice.DataEntities.OfType<DataEntity>().Single((DataEntity e) => e.ChannelId == channelId);
                    last = LantariaExtension.GetStorageGroup(_xmxClockConverter.GetStorageManager(dataEntity)).GetEndOfStoredData(min - conversionOffset) + conversionOffset;
                  }
                  // If one divider step past min lands within 100 ms of the end of data already
                  // held, the start moves back to that end, so the request picks up where the
                  // stored data stops. Otherwise min is used as is. Example: with divider 100, min
                  // 12:00:00.000 and last 11:59:59.950, min+100 ms is 50 ms from last, so the
                  // start becomes 11:59:59.950.
                  min = ((!min.Add(TimeSpan.FromMilliseconds(deviceTimestampDivider)).IsInRangeWithMarginTimespan(last, TimeSpan.FromMilliseconds(100.0))) ? new DateTime[1] { min } : new DateTime[2] { last, last.Add(TimeSpan.FromMilliseconds(deviceTimestampDivider)) }).Min();
                  _logger.Debug(Name + ": Device with Serial Number: " + _xmxDevice.SerialNumber + ", card type: " + (_xmxDevice.GetType().Name ?? "") + ", card number: " + Vm600ModuleExtension.GetModuleNumber((Vm600Module)_xmxDevice.Module) + ", channel id " + channelId + " - Have to get data for mode " + mode + " between " + min + " and " + max + ".", Array.Empty<object>());
                  GetDataRequest request = GetDataRequestForMode(GetType().Name, mode, channelId).With(deviceTimestampDivider, min, max);
                  GetDataResponse getDataResponse = ((IDataProvider)peakToPeakCalculationModeDataProvider).GetData(request);
                  AxisXConfigurer configurer = new AxisXConfigurer(((Xmc24GetDataResponse)getDataResponse).AxisStartTimestamp, ((Xmc24GetDataResponse)getDataResponse).AxisResolution, deviceTimestampDivider);
                  Parallel.ForEach(XmxDeviceDriver.DataProviderUtils.MapGetDataResponseToDs(getDataResponse, GetType().Name, MeasurementValueDataPointProperty.Unit, (Action<string>)delegate(string s)
                  {
                    _logger.Warning(Name + ": " + s, Array.Empty<object>());
                  }), (Action<ILantariaDataItem>)delegate(ILantariaDataItem item)
                  {
                    DateTime creationTimestamp = item.CreationTimestamp;
                    // The index is shifted by the channel id before it is turned back into a
                    // timestamp, so the final timestamp depends on both the axis and the channel.
                    int index = configurer.GetIndex(creationTimestamp) + (int)channelId;
                    creationTimestamp = configurer.GetTimestamp(index);
                    // Items whose timestamp is more than 10 ms past the requested end are logged
                    // and dropped, not stored.
                    if (creationTimestamp > to.AddMilliseconds(10.0))
                    {
                      string text = Name + ": Device with Serial Number: " + _xmxDevice.SerialNumber + ", card type: " + (_xmxDevice.GetType().Name ?? "") + ", card number: " + Vm600ModuleExtension.GetModuleNumber((Vm600Module)_xmxDevice.Module) + ", channel id " + channelId + " - Data item with timestamp bigger than requested maximum timestamp found, skipping timestamp setting.\n";
                      string cardNumber = Vm600ModuleExtension.GetModuleNumber((Vm600Module)_xmxDevice.Module).ToString();
                      string responseCardNumber = ((Xmc16GetDataResponse)getDataResponse).ModuleNumber.ToString();
                      _logger.Warning(text + "Card Number in configuration: " + cardNumber + ", Card number in response:" + responseCardNumber + "\nClock converter current ConversionOffset: " + conversionOffset + ", Info buffer: " + _xmxClockConverter.GetConversionEquationParametersBuffer((IXnpDataEntity)(DataEntity)_xmxDevice.GetSelfAndOtherChannelsToStore(), bufferStart, to) + ".\n" + "Data item with Timestamp " + creationTimestamp + "-> too old!!! -> Must be outside measurement time : ClockConverter conversion timestamp from: " + bufferStart + " to: " + to + ", ItemTimestamp from: " + min + " to: " + max, Array.Empty<object>());
                    }
                    else
                    {
                      item.CreationTimestamp = creationTimestamp;
                      lock (responseItems)
                      {
                        // Duplicate rule: an item replaces any earlier item that has the same
                        // type, parent id and timestamp, so a mode yields at most one item per
                        // key.
                        responseItems.RemoveAll((ILantariaDataItem i) => object.Equals(i.Type, item.Type) && ((Item)i).Parent.Id.Equals(((Item)item).Parent.Id) && i.CreationTimestamp.Equals(item.CreationTimestamp));
                        responseItems.Add(item);
                      }
                    }
                  });
                  lock (dataItems)
                  {
                    dataItems.AddRange(responseItems);
                  }
                }
                catch (Exception e3)
                {
                  _logger.Error(e3, Name + ": Device with Serial Number: " + _xmxDevice.SerialNumber + ", card type: " + (_xmxDevice.GetType().Name ?? "") + ", card number: " + Vm600ModuleExtension.GetModuleNumber((Vm600Module)_xmxDevice.Module) + ", channel id " + channelId + " - Impossible to get data.", Array.Empty<object>());
                  // Rethrown so Parallel.ForEach reports the failure as an AggregateException.
                  throw;
                }
              });
            }
            else
            {
              _logger.Debug(Name + ": Device with Serial Number: " + _xmxDevice.SerialNumber + ", card type: " + (_xmxDevice.GetType().Name ?? "") + ", card number: " + Vm600ModuleExtension.GetModuleNumber((Vm600Module)_xmxDevice.Module) + ", channel id " + channelId + " - DataAvailability is not adapted to any item for the data rate " + dataRate + ", Min time: " + dataAvailability.From + ", Max time: " + dataAvailability.To, Array.Empty<object>());
            }
          });
        }
      });
      return dataItems;
    }
  }
}
