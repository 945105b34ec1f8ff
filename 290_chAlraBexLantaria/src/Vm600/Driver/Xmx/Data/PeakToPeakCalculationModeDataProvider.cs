using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Core.XnpService;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.Readers;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Data
{
	public class PeakToPeakCalculationModeDataProvider : IDataProvider
	{
		private static readonly TimeSpan _axisResolution = TimeSpan.FromMilliseconds(1.0);
		private static readonly Logger _logger = LoggerProvider.GetLogger("VM600.Driver.PeakToPeakCalculationModeDataProvider");

		private readonly string _cardTypeName;
		private readonly Xmc16Version _version;
		private readonly IXmcXmx _xmc;

		public PeakToPeakCalculationModeDataProvider(string cardTypeName, Xmc16Version version, IXmcXmx xmc)
		{
			_cardTypeName = cardTypeName;
			_version = version;
			_xmc = xmc ?? throw new ArgumentNullException(nameof(xmc));
		}

		public GetDataResponse GetData(GetDataRequest request)
		{
			if (request.Device == null || !request.DataClassId.HasValue)
			{
				throw new ArgumentException("The request names no device or no data class.", nameof(request));
			}
			int moduleNumber = request.Device.Module.GetModuleNumber();
			IEnumerable<ILantariaDataItem> dataItems = Enumerable.Empty<ILantariaDataItem>();
			DataReader reader = _xmc.GetReader(request.Device, request.DataClassId.Value);
			if (reader == null)
			{
				_logger.Trace("{0} (XNP V{1}): no reader for data class {2}.", _cardTypeName, (byte)_version, request.DataClassId.Value);
			}
			else if (request.ChannelIds.Any())
			{
				DateTime deviceFrom = request.From + request.DeviceToServerConversionOffset;
				DateTime deviceTo = request.To + request.DeviceToServerConversionOffset;
				DataAvailability[] availabilities = reader.GetDataAvailability(deviceFrom, deviceTo, request.ChannelIds).Select(a => a.Item1).Where(a => a.Timestamps.Any()).ToArray();
				if (availabilities.Length != 0)
				{
					dataItems = reader.GetData(true, request.DeviceToServerConversionOffset, false, availabilities).Select(t => (ILantariaDataItem)t.Item2).Take(request.MaximumCount).ToArray();
				}
			}
			return new Xmc24GetDataResponse(moduleNumber, null, dataItems, request.From, _axisResolution);
		}
	}
}
