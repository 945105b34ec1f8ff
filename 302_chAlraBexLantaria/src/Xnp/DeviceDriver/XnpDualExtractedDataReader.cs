using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver;

/// <summary>
/// Represents a data reader for specific entities that get their raw data from a common shared device.
/// In such case event the XO and YO items *EntityAvailabilityChanged and *PropertyChanged are useless for the particular device, as even if the overall device gets XO and YO, they are not yet extracted.
/// </summary>
/// <typeparam name="TDe">Type of entity.</typeparam>
/// <typeparam name="TDi">The data item type.</typeparam>
public abstract class XnpDualExtractedDataReader<TDe, TDi> : XnpDataReader
	where TDe : class, IDualChannelDataEntity
	where TDi : class, ILantariaDataItem
{
	#region Private Fields

	private static readonly Logger _logger = LoggerProvider.GetLogger(StringLiterals.XnpDualExtractedDataReader);

	private readonly XnpExtractedDataReader _extractedDataReader;

	private readonly List<IDataProviderDataEntityController> _dataProviderDataEntityControllers = [];
	/// <summary>
	/// Holds the newest X buffer timestamp already turned into an item, per entity. It starts at
	/// MinValue, so the first read takes every buffered X sample. Only entities that got a
	/// controller are added here, which matches the entities the read loop visits.
	/// </summary>
	private readonly Dictionary<TDe, XnpDateTime> _lastTimestampsGotByEntity = [];

	#endregion Private Fields

	#region Protected Properties

	#region public IEnumerable<IDataEntityController> AvailableEntityControllers

	/// <summary>
	/// All the entity controllers that are declared in the "Configurable entities" nodes.
	/// </summary>
	public override IEnumerable<IDataEntityController> AvailableEntityControllers => _dataProviderDataEntityControllers;

	#endregion public IEnumerable<IDataEntityController> AvailableEntityControllers

	#endregion Protected Properties

	#region Protected Methods

	#region protected abstract TDi CreateDataItem(TDe dataEntity, ILantariaDataItem xDataItem, ILantariaDataItem yDataItem, DateTime timestamp);

	/// <summary>
	/// Creates a data item.
	/// <para />Please
	/// refer to the attribute <see cref="LantariaConfigurelessEntityDataOutputTimingAttribute"/> that defines the needed numbers of packets and data output timing.
	/// </summary>
	/// <param name="dataEntity">The entity for which to create the data item.</param>
	/// <param name="xDataItem">The data item containing X value.</param>
	/// <param name="yDataItem">The data item containing Y value.</param>
	/// <param name="timestamp">The timestamp to assign to the item.</param>
	/// <returns>The newly created data item.</returns>
	protected abstract TDi CreateDataItem(TDe dataEntity, ILantariaDataItem xDataItem, ILantariaDataItem yDataItem, DateTime timestamp);

	#endregion protected abstract TDi CreateDataItem(TDe dataEntity, ILantariaDataItem xDataItem, ILantariaDataItem yDataItem, DateTime timestamp);

	#region protected XnpDualExtractedDataReader(IDevice device, XnpExtractedDataReader extractedDataReader, TimeSpan dataRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
	/// <summary>
	/// Initializes a new instance of the <see cref="XnpDualExtractedDataReader{TDe,TDi}"/> class.
	/// </summary>
	/// <param name="device">The device that this object reads from.</param>
	/// <param name="extractedDataReader">The data reader that extract the raw data needed by this instance.</param>
	/// <param name="dataRate">The data rate at which the reader raises the event <see cref="XnpDataReader._newDataAvailable"/> .</param>
	/// <param name="dataProviderEntityControllersProvider">The object that overlooks the data entity controllers.</param>
	protected XnpDualExtractedDataReader(IDevice device, XnpExtractedDataReader extractedDataReader, TimeSpan dataRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
		: base(device, dataRate)
	{
		_extractedDataReader = extractedDataReader;

		// Only active entities of type TDe on the device are considered.
		foreach (TDe dataEntity in Device.GetEntities<TDe>().Where(p => p.Value.IsActive).Select(p => p.Value))
		{
			if (dataProviderEntityControllersProvider.TryGetEntityController(dataEntity.Identifier, out IDataProviderDataEntityController controller))
			{
				_dataProviderDataEntityControllers.Add(controller);

				_lastTimestampsGotByEntity.Add(dataEntity, XnpDateTime.MinValue);
			}
			else
			{ // this is not normal because that would mean a configuration syntax error
				// An entity without a controller is left out of both the controller list and the
				// timestamp map, so no reads ever consider it.
				_logger.Error(StringLiterals.CantGetDefaultEntityControllerForEntityId + dataEntity.Name);
			}
		}

		// Runs after the controller list is filled, so that list is complete when the events are
		// wired.
		InitializeEntityControllerEvents();
	}
	#endregion protected XnpDualExtractedDataReader(IDevice device, XnpExtractedDataReader extractedDataReader, TimeSpan dataRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)

	#region public override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityAccordingToConfiguration(bool allData, XnpDateTime from, XnpDateTime to)

	/// <summary>
	/// Gets the list of channels (available channels only) corresponding to used entities, specified in the configuration (and not on the entities available on the device).
	/// </summary>
	/// <param name="allData">if set to <c>true</c> gets all the channels of the device.</param>
	/// <param name="from">The start time to consider.</param>
	/// <param name="to">The end time to consider.</param>
	/// <returns>It consists of an indication whether the supplied channel list overlaps with the channel list of the acquisition
	/// and the list of channels that overlap.</returns>
	public override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityAccordingToConfiguration(bool allData, XnpDateTime from, XnpDateTime to)
	{
		// When no controller is used in this configuration, an empty list is returned without
		// querying the extracted reader.
		if (!_dataProviderDataEntityControllers.Any(e => e.IsUsed))
		{ // si l'entité n'est pas utilisé à cette configuration, pas de problème
			IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> availabilityDataEntities = new List<Tuple<DataAvailability, IEnumerable<IDataEntity>>>();
			return availabilityDataEntities;
		}

		return GetDataAvailability(from, to, GetChannelsAccordingToConfiguration(allData));
	}
	#endregion

	#endregion Protected Methods

	#region Public Methods

	#region public override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailability(XnpDateTime from, XnpDateTime to, IEnumerable<byte> channels)
	/// <summary>
	/// Indicates whether the available data is still consistent with the provided time span and list of channels.
	/// </summary>
	/// <param name="from">The start time to consider.</param>
	/// <param name="to">The end time to consider.</param>
	/// <param name="channels">The list of channels whose availability is to estimate.</param>
	/// <returns>
	/// It consists of an indication whether the supplied channel list overlaps with the channel list of the acquisition
	/// and the list of channels that overlap.
	/// </returns>
	public override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailability(XnpDateTime from, XnpDateTime to, IEnumerable<byte> channels)
	{
		List<Tuple<DataAvailability, IEnumerable<IDataEntity>>> availableDataEntities = [];

		// SingleOrDefault throws if the extracted reader reports more than one availability tuple.
		// It yields null when there are none, and then the returned list stays empty.
		var availableForExtractedData = _extractedDataReader.GetDataAvailability(from, to, channels).SingleOrDefault();
		if (availableForExtractedData is not null)
		{
			var (date_availability, entities) = availableForExtractedData;
			var availableDataEntitiesForThisMultiChannelsEntity = new List<IDataEntity>();

			foreach (TDe entity in _dataProviderDataEntityControllers.Select(e => e.Entity).Cast<TDe>())
			{
				// An entity counts as available only when both its X and its Y channels are
				// available. Having just one of them is not enough.
				if (entities.Contains(entity.XDataEntity) && entities.Contains(entity.YDataEntity))
				{
					availableDataEntitiesForThisMultiChannelsEntity.Add(entity);
				}
			}

			availableDataEntities.Add(new(date_availability, availableDataEntitiesForThisMultiChannelsEntity));
		}

		return availableDataEntities;
	}
	#endregion public override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailability(XnpDateTime from, XnpDateTime to, IEnumerable<byte> channels)

	#region public override IEnumerable<ILantariaDataItem> GetUsedDataAccordingToItsAvailability()
	/// <summary>
	/// Gets the data of the used entity associated to this reader.
	/// </summary>
	/// <returns>
	/// The list of LantariaItems of entities that are properly configured.
	/// </returns>
	public override IEnumerable<ILantariaDataItem> GetUsedDataAccordingToItsAvailability()
	{
		List<TDi> computedItems = [];

		foreach (var dataProviderEntityController in _dataProviderDataEntityControllers.Where(e => e.IsUsed))
		{
			TDe dataEntity = (TDe)dataProviderEntityController.Entity;

			// The Where below is lazy, so the whole enumeration, including the Y lookups, must
			// finish before this lock is released.
			using (_extractedDataReader.GetDataAcquisitionReadLock()) // because we are using lists that can be modified from another thread
			{
				if (_extractedDataReader.ExtractedDataBuffers.ContainsKey(dataEntity.XDataEntity.Identifier)
					&& _extractedDataReader.ExtractedDataBuffers.ContainsKey(dataEntity.YDataEntity.Identifier))
				{
					using IEnumerator<Tuple<XnpDateTime, ILantariaDataItem>> xExtractedDataEnumerator
						= _extractedDataReader.ExtractedDataBuffers[dataEntity.XDataEntity.Identifier].Where(e => e.Item1 > _lastTimestampsGotByEntity[dataEntity]).GetEnumerator();

					while (xExtractedDataEnumerator.MoveNext())
					{
						var xExtractedData = xExtractedDataEnumerator.Current;

						// X and Y are paired only by exactly equal buffer timestamps, and the
						// first Y match wins. An X sample with no Y partner yet is skipped on this
						// pass. It is picked up on a later pass only if the mark has not moved
						// past it by then.
						var yExtractedData
							= _extractedDataReader.ExtractedDataBuffers[dataEntity.YDataEntity.Identifier].FirstOrDefault(w => w.Item1 == xExtractedData.Item1);

						if (yExtractedData is not null)
						{
							try
							{
								// The item gets the X item's own TimeStamp, while the mark uses
								// the buffer key Item1.
								computedItems.Add(CreateDataItem(dataEntity, xExtractedData.Item2, yExtractedData.Item2, xExtractedData.Item2.TimeStamp));
								// The mark moves only after CreateDataItem succeeds. Later
								// successes still move it past any earlier failures or unmatched X
								// samples. With X at t1, t2 and t3, if t2 throws and t3 succeeds,
								// the mark becomes t3 and t2 is never read again.
								_lastTimestampsGotByEntity[dataEntity] = xExtractedData.Item1;
							}
							catch (Exception ex)
							{
								// A failed item is logged and skipped, and the rest of the buffer
								// is still processed.
								_logger.Error(ex, StringLiterals.ErrorGettingMultiChannelData, Device.Name);
							}
						}
					}
				}
			}
		}

		// The items come grouped by entity in controller order, and within each entity they follow
		// X buffer order.
		return computedItems;
	}
	#endregion public override IEnumerable<ILantariaDataItem> GetUsedDataAccordingToItsAvailability()

	#region public override IEnumerable<Tuple<XnpDateTime, ILantariaDataItem>> GetData(bool allData, TimeSpan deviceToServerConversionOffset, params DataAvailability[] dataAvailability)
	/// <summary>
	/// Gets the data from the device on the network.
	/// </summary>
	/// <param name="allData">if set to <c>true</c> take all channels irrespectively from entity configuration.</param>
	/// <param name="deviceToServerConversionOffset">The offset that represents the difference between the clock of the device and the clock of the server.</param>
	/// <param name="dataAvailability">The data availability.</param>
	/// <returns>
	/// The list of the data.
	/// </returns>
	/// <exception cref="System.ArgumentException">
	/// The tuple specified for deciding which data to get is wrong - dataAvailability
	/// or
	/// The channel Id component is unused for this kind of data provider - dataAvailability
	/// </exception>
	public override IEnumerable<Tuple<XnpDateTime, ILantariaDataItem>> GetData(bool allData, TimeSpan deviceToServerConversionOffset, params DataAvailability[] dataAvailability)
	{
		// This reader handles exactly one availability tuple per call.
		if (dataAvailability.Length != 1)
		{
			throw new ArgumentException(StringLiterals.BadTupleSpecifiedForDecidingWhichDataToGet, StringLiterals.DataAvailability);
		}

		// Channel ids are not used by this reader, so only 0 is accepted.
		if (dataAvailability[0].ChannelId != 0)
		{
			throw new ArgumentException(StringLiterals.ChannelDataMgmtUnusedForThisKindOfReader, StringLiterals.DataAvailability);
		}

		IEnumerable<Tuple<XnpDateTime, ILantariaDataItem>> dataOfMultiChannelsEntities = null;

		try
		{   // cette méthode doit être appelée immédiatement pour que la validité de l'acquisition soit tolérée par GetData
			// Always asks for all channels, because the per-entity filtering by allData is done
			// below. If this call fails, the error is logged and the method returns an empty list
			// instead of throwing.
			dataOfMultiChannelsEntities = _extractedDataReader.GetData(true, deviceToServerConversionOffset, dataAvailability);
		}
		catch (Exception ex)
		{
			_logger.Error(ex, StringLiterals.ErrorGettingDataFromDataReader, Device.Name);
		}

		List<Tuple<XnpDateTime, ILantariaDataItem>> items = [];

		if (dataOfMultiChannelsEntities is not null)
		{
			// When allData is true, entities whose controllers are not used are included too.
			foreach (TDe entity in allData ? _dataProviderDataEntityControllers.Select(e => e.Entity).OfType<TDe>() : _dataProviderDataEntityControllers.Where(e => e.IsUsed).Select(e => e.Entity).OfType<TDe>())
			{
				// Matches samples to entity channels by comparing Configuration with ==. Both
				// queries are lazy, so yData is scanned again for every X sample.
				var xData = dataOfMultiChannelsEntities.Where(e => e.Item2.Configuration == entity.XDataEntity);

				var yData = dataOfMultiChannelsEntities.Where(e => e.Item2.Configuration == entity.YDataEntity);

				foreach (var xExtractedData in xData)
				{
					var yExtractedData
						= yData.FirstOrDefault(e => e.Item1 == xExtractedData.Item1);

					if (yExtractedData is not null)
					{
						try
						{
							TDi xyData = CreateDataItem(entity, xExtractedData.Item2, yExtractedData.Item2, xExtractedData.Item2.TimeStamp);
							// The pair is keyed by the X sample's timestamp from the extracted
							// data, not by the item's TimeStamp.
							items.Add(new(xExtractedData.Item1, xyData));
						}
						catch (Exception ex)
						{
							// A failed pair is logged and skipped, and the other pairs and
							// entities still produce items.
							_logger.Error(ex, StringLiterals.ErrorGettingMultiChannelData, Device.Name);
						}
					}
				}
			}
		}

		return items;
	}
	#endregion public override IEnumerable<Tuple<XnpDateTime, ILantariaDataItem>> GetData(bool allData, TimeSpan deviceToServerConversionOffset, params DataAvailability[] dataAvailability)

	#endregion Public Methods
}
