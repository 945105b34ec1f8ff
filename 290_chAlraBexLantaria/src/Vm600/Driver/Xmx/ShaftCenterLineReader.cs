/*
 * Turns separately stored X-gap and Y-gap samples into shaft centerline readings. The constructor
 * picks the qualifying centerline entities that have a controller. It gives each of them a
 * last-read timestamp. Availability and bulk data queries go through the extracted data reader,
 * and only entities whose two gap sources are both present are kept. Each X sample is matched to
 * the Y sample with the same time key and combined into one cartesian pair item. The incremental
 * read walks the shared buffers under the reader's read lock and advances each entity's timestamp,
 * so no pair is returned twice.
 */
namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.Readers;
using ch.AlraBex.Lantaria.Vm600.Xmx;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;

internal class ShaftCenterLineReader : DataReader
{
	private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(37035));

	private readonly ExtractedDataReader _extractedDataReader;

	private readonly IDevice _device;

	/// <summary>
	/// Holds one controller per accepted entity, in discovery order, and is also exposed as
	/// AvailableEntityControllers.
	/// </summary>
	private readonly List<IDataProviderDataEntityController> _shaftsCenterLineEntityControllers = new List<IDataProviderDataEntityController>();

	/// <summary>
	/// Has a key only for entities that got a controller, which the lookup in
	/// GetUsedDataAccordingToItsAvailability relies on. The DateTime.MinValue seed makes the first
	/// read take everything buffered.
	/// </summary>
	private readonly Dictionary<XmxShaftCenterlineDataEntity, DateTime> _lastTimestampsGotByEntity = new Dictionary<XmxShaftCenterlineDataEntity, DateTime>();

	public override string Name => "ShaftCenterLineReader";

	public override IEnumerable<IDataEntityController> AvailableEntityControllers => _shaftsCenterLineEntityControllers;

	public override Xmc16DataClassId DataClassId => Xmc16DataClassId.XmcDataClassId_ShaftCenterLine;

	public ShaftCenterLineReader(ExtractedDataReader extractedDataReader, IDevice device, TimeSpan dataRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
		: base(device, dataRate)
	{
		_extractedDataReader = extractedDataReader;
		_device = device;
		// Keeps only principal-mode entities whose ActivationState has the bit with value 128 set.
		foreach (XmxShaftCenterlineDataEntity shaftCenterLine in from p in _device.GetEntities<XmxShaftCenterlineDataEntity>()
			where ((int)p.Value.ActivationState & 128) == 128
			where p.Value.MeasurementMode == XmxMeasurementMode.Principal
			select p.Value)
		{
			// An entity without a controller is logged and skipped. It gets no timestamp entry and
			// is never read.
			if (dataProviderEntityControllersProvider.TryGetEntityController(shaftCenterLine.Identifier, out var entityController))
			{
				_shaftsCenterLineEntityControllers.Add(entityController);
				_lastTimestampsGotByEntity.Add(shaftCenterLine, DateTime.MinValue);
			}
			else
			{
				_logger.Error(StringTable.Get(38337) + shaftCenterLine.Name);
			}
		}
		// Called only after the controller list is complete.
		InitializeEntityControllerEvents();
	}

	protected override IEnumerable<byte> GetUsedChannels(bool allData)
	{
		return Xmc16ChannelIdFactory.NoChannel;
	}

	protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityOnGivenChannels(DateTime from, DateTime to, IEnumerable<byte> channels)
	{
		List<Tuple<DataAvailability, IEnumerable<IDataEntity>>> returnValue = new List<Tuple<DataAvailability, IEnumerable<IDataEntity>>>();
		// Only a query for exactly one channel, channel 0, gives a result. Any other channel set
		// returns an empty list.
		if (channels.Count() == 1 && channels.First() == 0)
		{
			// SingleOrDefault throws if the extracted reader reports more than one entry for that
			// channel.
			Tuple<DataAvailability, IEnumerable<IDataEntity>> dataAvailabilityOnGivenChannels = _extractedDataReader.GetDataAvailability(from, to, channels).SingleOrDefault();
			if (dataAvailabilityOnGivenChannels != null)
			{
				IEnumerable<IDataEntity> entities = dataAvailabilityOnGivenChannels.Item2;
				DataAvailability availability = dataAvailabilityOnGivenChannels.Item1;
				List<IDataEntity> shaftCenterlineEntities = new List<IDataEntity>();
				foreach (XmxShaftCenterlineDataEntity dataEntity in from e in _shaftsCenterLineEntityControllers
					select e.Entity)
				{
					// An entity is reported only when both of its gap entities are available. For
					// example, if only XGap is in the set, the entity is left out.
					if (entities.Contains(dataEntity.XGap) && entities.Contains(dataEntity.YGap))
					{
						shaftCenterlineEntities.Add(dataEntity);
					}
				}
				returnValue.Add(new Tuple<DataAvailability, IEnumerable<IDataEntity>>(availability, shaftCenterlineEntities));
			}
		}
		return returnValue;
	}

	protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityAccordingToUsedControllers(bool allData, DateTime @from, DateTime to)
	{
		// When no controller is in use, an empty result is returned without asking the extracted
		// reader.
		if (!_shaftsCenterLineEntityControllers.Any((IDataProviderDataEntityController e) => e.IsUsed))
		{
			IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> returnValue = new List<Tuple<DataAvailability, IEnumerable<IDataEntity>>>();
			return returnValue;
		}
		return GetDataAvailability(from, to, Xmc16ChannelIdFactory.NoChannel);
	}

	protected override IEnumerable<Tuple<DateTime, XmxDataItem>> GetUsedData(bool allData, TimeSpan deviceToServerConversionOffset, bool logDriverMissedDataInWarning, params DataAvailability[] dataAvailability)
	{
		// Exactly one availability entry, on channel 0, is accepted; anything else throws
		// ArgumentException.
		if (dataAvailability.Length != 1)
		{
			throw new ArgumentException(StringTable.Get(38415), StringTable.Get(38522));
		}
		if (dataAvailability[0].ChannelId != 0)
		{
			throw new ArgumentException(StringTable.Get(38475), StringTable.Get(38522));
		}
		IEnumerable<Tuple<DateTime, XmxDataItem>> extractedData = null;
		try
		{
			// Always fetches every extracted item; which entities are used is filtered below.
			extractedData = _extractedDataReader.GetData(allData: true, deviceToServerConversionOffset, logDriverMissedDataInWarning, dataAvailability);
		}
		catch (Exception ex)
		{
			// A version mismatch is passed to the caller. Any other failure is logged, and the
			// method then returns an empty list.
			if (ex is InvalidVersionException)
			{
				throw;
			}
			_logger.Error(ex, StringTable.Get(38581), _device.Name);
		}
		List<Tuple<DateTime, XmxDataItem>> returnValue = new List<Tuple<DateTime, XmxDataItem>>();
		if (extractedData != null)
		{
			// With allData every accepted entity is built; otherwise only those whose controller
			// is in use.
			foreach (XmxShaftCenterlineDataEntity entity in from e in ((!allData) ? from e in _shaftsCenterLineEntityControllers
					where e.IsUsed
					select e.Entity as XmxShaftCenterlineDataEntity : from e in _shaftsCenterLineEntityControllers
				select e.Entity as XmxShaftCenterlineDataEntity)
				select e)
			{
				IEnumerable<Tuple<DateTime, XmxDataItem>> extractedDataXGap = extractedData.Where((Tuple<DateTime, XmxDataItem> e) => ((ILantariaDataItem)e.Item2).Configuration == entity.XGap);
				IEnumerable<Tuple<DateTime, XmxDataItem>> extractedDataYGap = extractedData.Where((Tuple<DateTime, XmxDataItem> e) => ((ILantariaDataItem)e.Item2).Configuration == entity.YGap);
				foreach (Tuple<DateTime, XmxDataItem> xExtractedData in extractedDataXGap)
				{
					// Pairs by the tuple's DateTime key, taking the first Y sample with an equal
					// key. An X sample with no partner is dropped. For example, X at t1 and t2
					// with Y only at t1 gives one item.
					Tuple<DateTime, XmxDataItem> xExtractedData2 = extractedDataYGap.FirstOrDefault((Tuple<DateTime, XmxDataItem> e) => e.Item1 == xExtractedData.Item1);
					if (xExtractedData2 == null)
					{
						continue;
					}
					try
					{
						float? num;
						if (!xExtractedData.Item2.IsSpeedAvailable)
						{
							num = null;
						}
						else
						{
							num = xExtractedData.Item2.Speed;
						}
						float? speed = num;
						// The X amplitude and the Y amplitude form the cartesian value, and their
						// flags are ORed. Speed and timestamp come from the X sample only. A
						// failure here is logged and only that pair is lost.
						returnValue.Add(new Tuple<DateTime, XmxDataItem>(item2: new XmxCartesianPairDataItem(entity, xExtractedData.Item2.TimeStamp, new LantariaCartesianValue(xExtractedData.Item2.GetAmplitude(), xExtractedData2.Item2.GetAmplitude()), xExtractedData.Item2.Flags | xExtractedData2.Item2.Flags, speed), item1: xExtractedData.Item1));
					}
					catch (Exception ex2)
					{
						_logger.Error(ex2, StringTable.Get(38767), _device.Name);
					}
				}
			}
		}
		return returnValue;
	}

	protected override IEnumerable<XmxDataItem> GetUsedDataAccordingToItsAvailability()
	{
		List<XmxDataItem> returnValue = new List<XmxDataItem>();
		foreach (XmxShaftCenterlineDataEntity shaftCenterLineDataEntity in from e in _shaftsCenterLineEntityControllers
			where e.IsUsed
			select (XmxShaftCenterlineDataEntity)(object)e.Entity)
		{
			// The lock is taken and released once per entity, not for the whole loop.
			using (_extractedDataReader.GetDataAcquisitionReadLock())
			{
				// If either gap has no buffer yet, the entity yields nothing on this call.
				if (!_extractedDataReader.ExtractedDataBuffers.ContainsKey(shaftCenterLineDataEntity.XGap.Identifier) || !_extractedDataReader.ExtractedDataBuffers.ContainsKey(shaftCenterLineDataEntity.YGap.Identifier))
				{
					continue;
				}
				foreach (Tuple<DateTime, XmxStaticDataItem> extractedDataXGap in from e in _extractedDataReader.ExtractedDataBuffers[shaftCenterLineDataEntity.XGap.Identifier]
					where e.Item1 > _lastTimestampsGotByEntity[shaftCenterLineDataEntity]
					select e)
				{
					Tuple<DateTime, XmxStaticDataItem> extractedDataYGap = _extractedDataReader.ExtractedDataBuffers[shaftCenterLineDataEntity.YGap.Identifier].FirstOrDefault((Tuple<DateTime, XmxStaticDataItem> w) => w.Item1 == extractedDataXGap.Item1);
					if (extractedDataYGap != null)
					{
						float? num;
						if (!extractedDataXGap.Item2.IsSpeedAvailable)
						{
							num = null;
						}
						else
						{
							num = extractedDataXGap.Item2.Speed;
						}
						float? speed2 = num;
						returnValue.Add(new XmxCartesianPairDataItem(shaftCenterLineDataEntity, extractedDataXGap.Item2.TimeStamp, new LantariaCartesianValue(extractedDataXGap.Item2.GetAmplitude(), extractedDataYGap.Item2.GetAmplitude()), extractedDataXGap.Item2.Flags | extractedDataYGap.Item2.Flags, speed2));
						// Advances only when a pair is made. An unpaired X sample older than a
						// later paired one is never retried. If it is the newest sample, it is
						// tried again on the next call.
						_lastTimestampsGotByEntity[shaftCenterLineDataEntity] = extractedDataXGap.Item1;
					}
				}
			}
		}
		return returnValue;
	}
}
