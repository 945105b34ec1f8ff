/*
 * Reads principal-mode spectra from a device channel by channel and keeps the latest spectra for
 * each data entity in ring buffers. Callers can then find a spectrum by its exact timestamp or
 * list those newer than a given time. The constructor maps each entity reference from the parser
 * to a channel id and an entity controller, and it creates a buffer only for entities that have a
 * controller. Items built by the base reader reach HandleItemCreated and are appended to their
 * entity's buffer. Availability, data and packet-description requests go through the device main
 * service, tagged with this reader's data class and the device name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetData;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
	internal class SpectrumDataReader : XnpDynamicDataReader, IXnpBufferedDataReader<ILantariaSpectrumDataItem>, IXnpDataReader, IXnpReader<IDataEntityController>, IDisposable
	{
		/// <summary>
		/// This instance is named after the device, created in the constructor and released in
		/// Dispose.
		/// </summary>
		protected override IPerformanceCounter DataItemsWrittenPerSecondPerformanceCounter { get; }

		public override string Name
		{
			get
			{
				return nameof(SpectrumDataReader);
			}
		}

		public override DataClassId DataClassId
		{
			get
			{
				return DataClassId.PrincipalModeSpectrum;
			}
		}

		public SpectrumDataReader(IDevice device, TimeSpan dataRate, IXnpDynamicDataParser dataParser, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider) : base(device, dataRate, dataParser)
		{
			// The dictionary is keyed by entity identifier and only holds entities for which a
			// controller was found.
			this._spectraBuffers = new Dictionary<ILantariaDataEntityIdentifier, RingBuffer<Tuple<XnpDateTime, ILantariaSpectrumDataItem>>>();
			foreach (KeyValuePair<uint, ValueTuple<IDynamicDataEntity, float>> entityReference in dataParser.EntityReferences)
			{
				IDataProviderDataEntityController entityController;
				// An entity without a controller is logged and skipped. It gets no channel mapping
				// and no buffer, so lookups for it later return false or an empty sequence.
				if (dataProviderEntityControllersProvider.TryGetEntityController(entityReference.Value.Item1.Identifier, out entityController))
				{
					// The channel id is taken from the key of the entity reference. Add throws
					// ArgumentException when two references give the same channel id or the same
					// identifier.
					byte channelId = DeviceReference.ExtractChannelId(entityReference.Key);
					base.EntityControllersByChannelId.Add(channelId, entityController);
					this._spectraBuffers.Add(entityReference.Value.Item1.Identifier, new RingBuffer<Tuple<XnpDateTime, ILantariaSpectrumDataItem>>(60));
				}
				else
				{
					SpectrumDataReader._logger.Error("Could not find entity controller for spectrum " + entityReference.Value.Item1.Name, new object[0]);
				}
			}
			// This runs only after the loop has filled EntityControllersByChannelId with every
			// controller that was found.
			base.InitializeEntityControllerEvents();
			this.DataItemsWrittenPerSecondPerformanceCounter = PerformanceCounters.CounterCreator.CreateCounterInstance(PerformanceCounters.CategoryNameToCounterCategory[PerformanceCounters.CategoryNames.DataItemsWrittenPerSecond], string.Format(PerformanceCounters.CounterInstanceNamePattern, device.Name), null, null, null, null, null);
		}

		/// <summary>
		/// The base is disposed first, then the counter, which is checked for null before use.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
			IPerformanceCounter dataItemsWrittenPerSecondPerformanceCounter = this.DataItemsWrittenPerSecondPerformanceCounter;
			if (dataItemsWrittenPerSecondPerformanceCounter != null)
			{
				dataItemsWrittenPerSecondPerformanceCounter.Dispose();
			}
		}

		/// <summary>
		/// Scans the buffer linearly for an item whose timestamp Equals the requested one. It
		/// returns false when the entity has no buffer or when no buffered spectrum has that
		/// timestamp.
		/// </summary>
		public bool TryGetDataItem(ILantariaDataEntityIdentifier dataEntityIdentifier, XnpDateTime timestamp, out Tuple<XnpDateTime, ILantariaSpectrumDataItem> dataItem)
		{
			RingBuffer<Tuple<XnpDateTime, ILantariaSpectrumDataItem>> buffer;
			if (!this._spectraBuffers.TryGetValue(dataEntityIdentifier, out buffer))
			{
				dataItem = null;
				return false;
			}
			dataItem = buffer.FirstOrDefault(i => i.Item1.Equals(timestamp));
			return dataItem != null;
		}

		/// <summary>
		/// The query is lazy, so the buffer is read only when the result is enumerated. The
		/// comparison is strict, so an item stamped exactly at from is left out.
		/// </summary>
		public IEnumerable<Tuple<XnpDateTime, ILantariaSpectrumDataItem>> GetDataItems(ILantariaDataEntityIdentifier dataEntityIdentifier, XnpDateTime from)
		{
			RingBuffer<Tuple<XnpDateTime, ILantariaSpectrumDataItem>> buffer;
			if (!this._spectraBuffers.TryGetValue(dataEntityIdentifier, out buffer))
			{
				return Enumerable.Empty<Tuple<XnpDateTime, ILantariaSpectrumDataItem>>();
			}
			return from i in buffer
			where i.Item1 > @from
			select i;
		}

		/// <summary>
		/// The indexer throws KeyNotFoundException for a channel that has no controller.
		/// </summary>
		protected override TimeSpan GetCurrentDataRate(byte channelId)
		{
			return XnpDeviceDriver.GetDriverSupportedUpdateRate(base.EntityControllersByChannelId[channelId]);
		}

		protected override string GetDataPacketDescription(IXnpSocket socket)
		{
			return ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetPacketDescription.GetPacketDescription.Execute(socket, this.DataClassId, base.Device.Name);
		}

		/// <summary>
		/// An empty channel list returns an empty result without touching the socket. Messages with
		/// no available timestamps are dropped, and each remaining message is paired with the
		/// single entity mapped to its channel.
		/// </summary>
		protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailability(IXnpSocket socket, XnpDateTime from, XnpDateTime to, IEnumerable<byte> channels)
		{
			List<Tuple<DataAvailability, IEnumerable<IDataEntity>>> result = new List<Tuple<DataAvailability, IEnumerable<IDataEntity>>>();
			if (channels.Any<byte>())
			{
				foreach (ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetDataAvailability.GetDataAvailabilityResponseMessage m in from m in ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetDataAvailability.GetDataAvailability.Execute(socket, this.DataClassId, channels, @from, to, base.Device.Name)
				where m.DataAvailability.Any<XnpDateTime>()
				select m)
				{
					result.Add(new Tuple<DataAvailability, IEnumerable<IDataEntity>>(new DataAvailability(m.DataAvailability, m.ChannelId), new List<IDataEntity>
					{
						base.EntityControllersByChannelId[m.ChannelId].Entity
					}));
				}
			}
			return result;
		}

		protected override IEnumerable<XnpMessage> GetData(IXnpSocket socket, byte channelId, IEnumerable<XnpDateTime> timestamps)
		{
			return ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetData.GetData.Execute(socket, this.DataClassId, channelId, timestamps, base.Device.Name);
		}

		/// <summary>
		/// This throws KeyNotFoundException if the item's entity has no buffer, and
		/// InvalidCastException if the item is not a spectrum item.
		/// </summary>
		protected override void HandleItemCreated(XnpDateTime timestamp, ILantariaDynamicDataItem dataItem)
		{
			this._spectraBuffers[dataItem.EntityIdentifier].Add(new Tuple<XnpDateTime, ILantariaSpectrumDataItem>(timestamp, (ILantariaSpectrumDataItem)dataItem));
		}

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(SpectrumDataReader));

		private const int NUMBER_OF_BUFFERED_SPECTRA = 60;

		private readonly Dictionary<ILantariaDataEntityIdentifier, RingBuffer<Tuple<XnpDateTime, ILantariaSpectrumDataItem>>> _spectraBuffers;
	}
}
