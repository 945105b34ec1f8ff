using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2
{
	internal class Mpc4g2WaveformDataReader : Mpc4G2SingleDynamicDataReaderBase, IXnpBufferedDataReader<ILantariaWaveformDataItem>
	{
		private const int NUMBER_OF_WAVEFORMS_BUFFERED = 60;

		private readonly Dictionary<ILantariaDataEntityIdentifier, RingBuffer<Tuple<XnpDateTime, ILantariaWaveformDataItem>>> _waveformsBuffers = new Dictionary<ILantariaDataEntityIdentifier, RingBuffer<Tuple<XnpDateTime, ILantariaWaveformDataItem>>>();

		public override DataClassId DataClassId => DataClassId.PrincipalModeWaveform;

		public Mpc4g2WaveformDataReader(IDevice device, TimeSpan dataRate, IXnpDynamicDataParser dataParser, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
			: base(device, dataRate, dataParser, dataProviderEntityControllersProvider)
		{
			foreach (var entityController in EntityControllersByChannelId.Values)
			{
				_waveformsBuffers[entityController.Entity.Identifier] = new RingBuffer<Tuple<XnpDateTime, ILantariaWaveformDataItem>>(NUMBER_OF_WAVEFORMS_BUFFERED);
			}
		}

		public bool TryGetDataItem(ILantariaDataEntityIdentifier dataEntityIdentifier, XnpDateTime timestamp, out Tuple<XnpDateTime, ILantariaWaveformDataItem> dataItem)
		{
			if (!_waveformsBuffers.TryGetValue(dataEntityIdentifier, out var buffer))
			{
				dataItem = null;
				return false;
			}
			dataItem = buffer.FirstOrDefault(i => i.Item1.Equals(timestamp));
			return dataItem != null;
		}

		public IEnumerable<Tuple<XnpDateTime, ILantariaWaveformDataItem>> GetDataItems(ILantariaDataEntityIdentifier dataEntityIdentifier, XnpDateTime from)
		{
			if (!_waveformsBuffers.TryGetValue(dataEntityIdentifier, out var buffer))
			{
				return Enumerable.Empty<Tuple<XnpDateTime, ILantariaWaveformDataItem>>();
			}
			return buffer.Where(i => i.Item1 > from);
		}

		protected override void HandleItemCreated(XnpDateTime timestamp, ILantariaDynamicDataItem dataItem)
		{
			if (dataItem is ILantariaWaveformDataItem waveformDataItem && _waveformsBuffers.TryGetValue(dataItem.EntityIdentifier, out var buffer))
			{
				buffer.Add(new Tuple<XnpDateTime, ILantariaWaveformDataItem>(timestamp, waveformDataItem));
			}
		}
	}
}
