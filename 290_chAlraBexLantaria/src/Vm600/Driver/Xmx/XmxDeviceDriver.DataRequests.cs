using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataPoints;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Vm600.Core.XnpService;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Auxiliary;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.Readers;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Data;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx;

public sealed partial class XmxDeviceDriver : DeviceDriver, IWaveformProvider
{
	private readonly PeakToPeakCalculationMode[] mPeakToPeakCalculationModes = (PeakToPeakCalculationMode[])Enum.GetValues(typeof(PeakToPeakCalculationMode));

	private GetDataRequest GetDataRequestForMode(string cardTypeName, PeakToPeakCalculationMode mode, ushort channelId)
	{
		Xmc16DataClassId dataClassId = (Xmc16DataClassId)(byte)mode;
		GetDataRequest request = new GetDataRequest(dataClassId, ushort.MaxValue)
		{
			Device = _xmxDevice,
			DeviceToServerConversionOffset = _xmxClockConverter.GetConversionOffset()
		};
		if (_xmxDevice.GetDataEntities().OfType<XmxDataEntity>().Any(e => e.IsActive && e.ChannelId == channelId && e.GetDataClassIds().Contains(dataClassId)))
		{
			request.AddChannelId(channelId);
		}
		else
		{
			_logger.Trace($"{cardTypeName}: channel {channelId} of {_xmxDevice.SerialNumber} has no data for mode {mode}.");
		}
		return request;
	}

	private void RegisterDataConnection()
	{
		XmcXmx.Instance.Register(_xmxDevice, _mainSocket, _readers.OfType<DataReader>());
	}

	private void UnregisterDataConnection()
	{
		XmcXmx.Instance.Unregister(_xmxDevice);
	}

	private static class DataProviderUtils
	{
		public static IEnumerable<ILantariaDataItem> MapGetDataResponseToDs(GetDataResponse response, string cardTypeName, MeasurementValueDataPointProperty property, Action<string> warn)
		{
			List<ILantariaDataItem> dataItems = new List<ILantariaDataItem>();
			foreach (ILantariaDataItem dataItem in response.DataItems)
			{
				if (dataItem.EntityIdentifier == null)
				{
					warn(cardTypeName + ": data item at " + dataItem.TimeStamp.ToString("o") + " has no data entity, skipped.");
				}
				else if (property == MeasurementValueDataPointProperty.Unit && dataItem.Configuration == null)
				{
					warn(cardTypeName + ": data item of " + dataItem.EntityIdentifier + " at " + dataItem.TimeStamp.ToString("o") + " has no configuration to take its unit from, skipped.");
				}
				else
				{
					dataItems.Add(dataItem);
				}
			}
			return dataItems;
		}
	}
}
