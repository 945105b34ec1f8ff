/*
 * Builds principal-mode orbit items by pairing an X waveform item with a Y waveform item. The
 * constructor creates timestamp lists for channels 0 and 1. For each active DMS orbit entity that
 * has a controller, it maps the channels of the X and Y waveforms, stores the controller with its
 * channel pair, and seeds a last timestamp. It then hooks the controller events. CreateDataItem
 * casts the entity and both waveform items to DMS types and wraps them in one orbit item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Dms.Driver;

internal class OrbitDataReader : XnpOrbitDataReader
{
	private static readonly Logger _logger = LoggerProvider.GetLogger("Dms.Driver");

	public override string Name => "OrbitDataReader";

	public override DataClassId DataClassId => DataClassId.PrincipalModeOrbit;

	public OrbitDataReader(IDevice device, IXnpBufferedDataReader<ILantariaWaveformDataItem> waveformDataReader, TimeSpan dataRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
		: base(device, waveformDataReader, dataRate)
	{
		// Only channels 0 and 1 get received-timestamp lists.
		for (byte channel = 0; channel < 2; channel++)
		{
			base.ReceivedTimestampsByChannel.Add(channel, new List<XnpDateTime>());
		}
		foreach (DmsXtranOrbitDataEntity item in from p in device.GetEntities<DmsXtranOrbitDataEntity>()
			where p.Value.IsActive
			select p.Value)
		{
			// An entity without a controller is logged and skipped, and nothing is registered for
			// it.
			if (!dataProviderEntityControllersProvider.TryGetEntityController(item.Identifier, out var entityController))
			{
				_logger.Error("Cannot get provider for entity " + item.Name);
				continue;
			}
			// The channel of each waveform comes from its first device reference only.
			uint xReference = DeviceReference.GetReferenceOnDevice(item.XWaveform)[0];
			uint yReference = DeviceReference.GetReferenceOnDevice(item.YWaveform)[0];
			byte xChannel = DeviceReference.ExtractChannelId(xReference);
			// A channel that is already mapped keeps its first waveform, so entities that share a
			// channel are not registered twice.
			if (!base.EntitiesByChannel.ContainsKey(xChannel))
			{
				base.EntitiesByChannel.Add(xChannel, item.XWaveform);
			}
			byte yChannel = DeviceReference.ExtractChannelId(yReference);
			if (!base.EntitiesByChannel.ContainsKey(yChannel))
			{
				base.EntitiesByChannel.Add(yChannel, item.YWaveform);
			}
			base.DataProviderDataEntityControllers.Add(new Tuple<IDataProviderDataEntityController, Tuple<byte, byte>>(entityController, new Tuple<byte, byte>(xChannel, yChannel)));
			// Each entity's last timestamp starts at the smallest XnpDateTime.
			base.LastTimestampByEntity.Add(item, XnpDateTime.MinValue);
		}
		InitializeEntityControllerEvents();
	}

	protected override ILantariaOrbitDataItem CreateDataItem(IUnfilteredOrbitDataEntity dataEntity, ILantariaDataItem xDataItem, ILantariaDataItem yDataItem, DateTime timestamp)
	{
		// The casts throw InvalidCastException when the entity or the items are not DMS types.
		return new DmsOrbitDataItem((IDmsUnfilteredOrbitDataEntity)dataEntity, timestamp, (DmsWaveformDataItem)xDataItem, (DmsWaveformDataItem)yDataItem);
	}
}
