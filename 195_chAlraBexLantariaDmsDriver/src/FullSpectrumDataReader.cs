/*
 * Builds full-spectrum items by pairing an X spectrum item with a Y spectrum item. The constructor
 * creates timestamp lists for channels 0 and 1. For each active DMS full-spectrum entity that has
 * a controller, it resolves the channels of the X and Y spectra, records the controller together
 * with that channel pair, and seeds the entity's last timestamp. It then hooks the controller
 * events. CreateDataItem casts both inputs to DMS types and combines them into one item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Dms.Driver;

internal class FullSpectrumDataReader : XnpFullSpectrumDataReader
{
	private static readonly Logger _logger = LoggerProvider.GetLogger("Dms.Driver");

	public override string Name => "FullSpectrumDataReader";

	public override DataClassId DataClassId => DataClassId.FullSpectrum;

	public FullSpectrumDataReader(IDevice device, IXnpBufferedDataReader<ILantariaSpectrumDataItem> spectrumDataReader, TimeSpan dataRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
		: base(device, spectrumDataReader, dataRate)
	{
		// Only channels 0 and 1 get received-timestamp lists.
		for (byte channel = 0; channel < 2; channel++)
		{
			base.ReceivedTimestampsByChannel.Add(channel, new List<XnpDateTime>());
		}
		foreach (IDmsFullSpectrumDataEntity item in from p in device.GetEntities<IDmsFullSpectrumDataEntity>()
			where p.Value.IsActive
			select p.Value)
		{
			// An entity without a controller is logged and skipped. It gets no channel pair and no
			// last-timestamp entry.
			if (!dataProviderEntityControllersProvider.TryGetEntityController(item.Identifier, out var entityController))
			{
				_logger.Error("Cannot get provider for entity " + item.Name);
				continue;
			}
			// Only the first device reference of each spectrum is used to find its channel.
			uint xReference = DeviceReference.GetReferenceOnDevice(item.XSpectrum)[0];
			uint yReference = DeviceReference.GetReferenceOnDevice(item.YSpectrum)[0];
			byte xChannel = DeviceReference.ExtractChannelId(xReference);
			// When a channel is already mapped, the first spectrum registered for it is kept, so
			// entities that share a channel are not added twice.
			if (!base.EntitiesByChannel.ContainsKey(xChannel))
			{
				base.EntitiesByChannel.Add(xChannel, item.XSpectrum);
			}
			byte yChannel = DeviceReference.ExtractChannelId(yReference);
			if (!base.EntitiesByChannel.ContainsKey(yChannel))
			{
				base.EntitiesByChannel.Add(yChannel, item.YSpectrum);
			}
			base.DataProviderDataEntityControllers.Add(new Tuple<IDataProviderDataEntityController, Tuple<byte, byte>>(entityController, new Tuple<byte, byte>(xChannel, yChannel)));
			// Each entity starts at the smallest XnpDateTime.
			base.LastTimestampByEntity.Add(item, XnpDateTime.MinValue);
		}
		InitializeEntityControllerEvents();
	}

	protected override ILantariaSpectrumDataItem CreateDataItem(IFullSpectrumDataEntity dataEntity, ILantariaDataItem xDataItem, ILantariaDataItem yDataItem, DateTime timestamp)
	{
		// The entity and both items are cast to DMS types, so any other type throws
		// InvalidCastException.
		return new DmsFullSpectrumDataItem((IDmsFullSpectrumDataEntity)dataEntity, timestamp, (DmsSpectrumDataItem)xDataItem, (DmsSpectrumDataItem)yDataItem);
	}
}
