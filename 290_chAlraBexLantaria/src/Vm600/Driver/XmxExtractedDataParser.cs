/*
 * Turns XMX extracted-data packets into static data items. The constructor maps each on-device
 * reference number to a pair made of an entity controller and a builder. Initialize then finds
 * where the timestamp and the processing-block outputs sit in the packet layout. CreateItems walks
 * every output block, reads its value, severity, flags and optional speed from the section data,
 * and passes them to the builder for that reference. Initialize must run before CreateItems or
 * GetItemTimestamp, because both read the state it sets. Vector, frequency-line and phasor
 * builders keep partial components between calls and return an item only once all parts have
 * arrived.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx;
using ch.AlraBex.Lantaria.Vm600.Xmx;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.SerializationForDevice;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Speed;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Driver;

/// <summary>
/// Holds a reference table built once per device and a packet layout resolved in Initialize;
/// CreateItems reads both on every call.
/// </summary>
internal class XmxExtractedDataParser : XmxDataParserBase
{
  private const string NAME = "XMX Extracted Data Parser";
  private const string TIMESTAMP_S = "TimestampS";
  private const string TIMESTAMP_NS = "TimestampNs";
  /// <summary>
  /// Set in Initialize; CreateItems uses it to turn the raw packet time plus a conversion offset
  /// into the timestamp given to items.
  /// </summary>
  private XnpDataTimestampSetter _dataTimestampSetter;
  /// <summary>
  /// Location of the seconds and nanoseconds timestamp fields (section plus byte offset), resolved
  /// in Initialize and read by GetTimestamp.
  /// </summary>
  private ValueElement _timestampSElement;
  private ValueElement _timestampNsElement;
  /// <summary>
  /// Output-block layout for each processing block, built in Initialize; CreateItems visits the
  /// blocks and their outputs in this order.
  /// </summary>
  private IEnumerable<ProcessingBlockElement> _processingBlocks;
  private readonly IDevice _device;
  /// <summary>
  /// Keyed by on-device reference. Sensor-OK check references map to a (null, null) pair. All
  /// references of one entity share a single pair, such as a vector's amplitude and phase.
  /// </summary>
  private readonly Dictionary<uint, (IDataProviderDataEntityController DataEntityController, 
    XmxExtractedDataParser.DataItemBuilder StaticDataBuilder)> _staticDataEntityReference;
  private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(41723));

  /// <inheritdoc />
  public sealed override string Name => StringTable.Get(41076);

  /// <inheritdoc />
  public IEnumerable<IDataEntityController> DataEntityControllers => _staticDataEntityReference.Select(e => e.Value.DataEntityController).Distinct().Where(e => e != null).ToArray();

  public XmxExtractedDataParser(
    IDevice device,
    IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
  {
    _staticDataEntityReference = new Dictionary<uint, (IDataProviderDataEntityController, XmxExtractedDataParser.DataItemBuilder)>();
    this._device = device;
    try
    {
      (IDataProviderDataEntityController DataEntityController, XmxExtractedDataParser.DataItemBuilder StaticDataBuilder) tuple = (null, null);
      // Sensor-OK references of active speed and dynamic blocks get the empty pair. CreateItems
      // then recognises them, skips them without logging an unknown-reference error, and produces
      // no items for them.
      foreach (XmxSpeedProcessingBlock processingBlock in device.GetProcessingBlocks<XmxSpeedProcessingBlock>(pb => pb.IsActive))
        _staticDataEntityReference.Add(XmxDeviceReference.BuildProcessingBlockSensorOkCheckReference(processingBlock), tuple);
      foreach (XmxDynamicProcessingBlock processingBlock in device.GetProcessingBlocks<XmxDynamicProcessingBlock>(pb => pb.IsActive))
        _staticDataEntityReference.Add(XmxDeviceReference.BuildProcessingBlockSensorOkCheckReference(processingBlock), tuple);
      // Only active entities in principal measurement mode from the domain, SMax and VMax sets get
      // builders. Union also drops an entity that appears in more than one set.
      foreach (XmxStaticDataEntity dataEntity in _device.GetEntities<XmxStaticDomainDataEntity>().Values.Union<XmxStaticDataEntity>(_device.GetEntities<XmxSMaxStaticDataEntity>().Values.Cast<XmxStaticDataEntity>()).Union<XmxStaticDataEntity>(_device.GetEntities<XmxVMaxStaticDataEntity>().Values).Where<XmxStaticDataEntity>(e => e.IsActive && e.MeasurementMode == XmxMeasurementMode.Principal).ToArray<XmxStaticDataEntity>())
      {
        // One entity can own several references; each builder checks the count: 1 for scalar, 2
        // for vector or frequency line, 3 for phasor.
        uint[] referenceOnDevice = XmxDeviceReference.GetReferenceOnDevice(dataEntity);
        (IDataProviderDataEntityController DataEntityController, XmxExtractedDataParser.DataItemBuilder StaticDataBuilder) entityBuilder = XmxExtractedDataParser.GetEntityBuilder(dataEntity, dataProviderEntityControllersProvider, referenceOnDevice);
        // Every reference of the entity points at the same pair, so one builder receives all its
        // components. Dictionary.Add throws if a reference is already registered, which aborts the
        // constructor.
        foreach (uint key in referenceOnDevice)
          this._staticDataEntityReference.Add(key, entityBuilder);
      }
    }
    catch (Exception ex)
    {
      // Unwrappable exceptions are rethrown unchanged. Anything else, including duplicate-key
      // errors and builder argument errors, is raised as a FormatException that keeps the original
      // as its inner exception.
      if (ExceptionHelper.IsUnwrappable(ex))
        throw;
      else
        throw new FormatException(StringTable.Get(41156), ex);
    }
  }

  /// <inheritdoc />
  public void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter)
  {
    // Kept for CreateItems, which uses it to turn packet time into item time.
    this._dataTimestampSetter = dataTimestampSetter;
    // The element lookups below go through Parser, so they come after the base initialization.
    base.Initialize(packetDescription);
    this._timestampSElement = this.Parser.GetExtractedDataValueElement(StringTable.Get(41274));
    this._timestampNsElement = this.Parser.GetExtractedDataValueElement(StringTable.Get(41229));
    // Maps each reference to its entity so the parser can build output-block elements. It takes
    // only domain and SMax entities, while the constructor's table also includes VMax entities.
    Dictionary<uint, XmxStaticDataEntity> dictionary = new Dictionary<uint, XmxStaticDataEntity>();
    foreach (XmxStaticDataEntity dataEntity in _device.GetEntities<XmxStaticDomainDataEntity>().Values.Union<XmxStaticDataEntity>(_device.GetEntities<XmxSMaxStaticDataEntity>().Values.Cast<XmxStaticDataEntity>()).Where<XmxStaticDataEntity>(e => e.IsActive && e.MeasurementMode == XmxMeasurementMode.Principal).ToArray<XmxStaticDataEntity>())
    {
      // Add throws if two entities report the same reference.
      foreach (uint staticDataEntity in XmxDeviceReference.GetReferenceOnDevice(dataEntity))
        dictionary.Add(staticDataEntity, dataEntity);
    }
    this._processingBlocks = this.Parser.GetProcessingBlockElements(dictionary);
  }

  /// <inheritdoc />
  public DateTime GetItemTimestamp(XnpSectionCollection sectionCollection) => this.GetTimestamp(sectionCollection);

  /// <inheritdoc />
  public IEnumerable<XmxStaticDataItem> CreateItems(
    XnpSectionCollection sectionCollection,
    TimeSpan timestampConversionOffset,
    bool allData)
  {
    this.CheckDataConfigId(sectionCollection);
    List<XmxStaticDataItem> staticDataItemList = new List<XmxStaticDataItem>();
    // Raw device time. The setter then applies the conversion offset to give the item timestamp
    // logged next to it.
    DateTime timestamp = this.GetTimestamp(sectionCollection);
    DateTime dateTime = this._dataTimestampSetter.GetTimestamp(timestamp, timestampConversionOffset);
    XmxExtractedDataParser._logger.Trace(this.Name + StringTable.Get(41233) + timestamp.ToString(StringTable.Get(41330)) + StringTable.Get(41308) + dateTime.ToString(StringTable.Get(41330)) + StringTable.Get(41382));
    foreach (ProcessingBlockElement processingBlock in this._processingBlocks)
    {
      foreach (OutputBlockElement outputBlock in processingBlock.OutputBlocks)
      {
        // A reference missing from the table is logged as an error and skipped. A known reference
        // with a null controller is skipped silently; this covers sensor-OK placeholders and
        // entities whose controller lookup failed.
        if (this._staticDataEntityReference.TryGetValue(outputBlock.Reference, out var entry))
        {
          if (entry.DataEntityController != null)
          {
            TimeSpan timeSpan;
            // When allData is false, an item is emitted only if its entity is used and the update
            // rate divides the item timestamp. Example: a 1 s rate is 10,000,000 ticks, so a time
            // ending in .5 s leaves 5,000,000 and is skipped, while a whole second passes.
            if (!allData)
            {
              if (!entry.DataEntityController.IsUsed)
                continue;
              long ticks = dateTime.Ticks;
              timeSpan = XmxDeviceDriverHelper.GetDriverSupportedUpdateRate(entry.DataEntityController);
              long updateRateTicks = timeSpan.Ticks;
              if (ticks % updateRateTicks != 0L)
                continue;
            }
            // Each field is read from its own section at its byte offset, in host byte order.
            float value = BitConverter.ToSingle(sectionCollection[outputBlock.Value.Section].Data, outputBlock.Value.DataSizeOffset);
            // The byte cast keeps only the low byte of the 32-bit severity, so 0x00000103 becomes
            // level 3.
            uint severity = BitConverter.ToUInt32(sectionCollection[outputBlock.Severity.Section].Data, outputBlock.Severity.DataSizeOffset);
            XmxDataFlags flags = (XmxDataFlags) BitConverter.ToUInt32(sectionCollection[outputBlock.Flags.Section].Data, outputBlock.Flags.DataSizeOffset);
            // Speed stays null when the output block has no speed element.
            float? speed = new float?();
            if (outputBlock.SpeedValue != null)
              speed = new float?(BitConverter.ToSingle(sectionCollection[outputBlock.SpeedValue.Section].Data, outputBlock.SpeedValue.DataSizeOffset));
            XmxStaticDataItem staticDataItem;
            // Builders for multi-component entities return null until the last component arrives,
            // so not every output block adds an item.
            if ((staticDataItem = entry.StaticDataBuilder.CreateItem(outputBlock.Reference, dateTime, value, flags, (SeverityLevel) (byte) severity, speed)) != null)
              staticDataItemList.Add(staticDataItem);
          }
        }
        else
          XmxExtractedDataParser._logger.Error(this.Name + StringTable.Get(41376) + this._device.Name + StringTable.Get(41384) + outputBlock.Reference.ToString(StringTable.Get(41368)));
      }
    }
    return staticDataItemList;
  }

  /// <summary>
  /// Picks the builder for an entity. A failed controller lookup is only logged and the pair is
  /// still returned; CreateItems skips it while the controller is null. Cases are tested top to
  /// bottom, so the concrete domain types match before the interface cases. An entity that matches
  /// none throws NotSupportedException, which the constructor wraps.
  /// </summary>
  private static (IDataProviderDataEntityController DataEntityController, XmxExtractedDataParser.DataItemBuilder StaticDataBuilder) GetEntityBuilder(
    XmxStaticDataEntity entity,
    IDataProviderEntityControllersProvider dataProviderEntityControllersProvider,
    uint[] references)
  {
    IDataProviderDataEntityController entityController;
    if (!dataProviderEntityControllersProvider.TryGetEntityController(entity.Identifier, out entityController))
      XmxExtractedDataParser._logger.Error(StringTable.Get(41525) + entity.Name);
    switch (entity)
    {
      case XmxScalarDomainDataEntity dataEntity:
        XmxExtractedDataParser.DataItemBuilder builder;
        // Scalar domain entities on a dynamic block with DC domain parameters get the DC
        // conversion builder; every other scalar domain entity uses the plain scalar builder.
        if (!(dataEntity.ProcessingBlock is XmxDynamicProcessingBlock) || !(dataEntity.DomainParameters is DcDomainParameters))
          builder = new XmxExtractedDataParser.ScalarDataItemBuilder(dataEntity, references);
        else
          builder = new XmxExtractedDataParser.ScalarDomainDataItemBuilder(dataEntity, references);
        XmxExtractedDataParser.DataItemBuilder entityBuilder = builder;
        return (entityController, entityBuilder);
      case XmxPhasorDomainDataEntity dataEntity:
        return (entityController, new XmxExtractedDataParser.PhasorDataItemBuilder(dataEntity, references));
      case IXmxVectorDataEntity dataEntity:
        return (entityController, new XmxExtractedDataParser.VectorDataItemBuilder(dataEntity, references));
      case XmxFrequencyLineDomainDataEntity dataEntity:
        return (entityController, new XmxExtractedDataParser.FrequencyLineDataItemBuilder(dataEntity, references));
      case IXmxScalarDataEntity dataEntity:
        return (entityController, new XmxExtractedDataParser.ScalarDataItemBuilder(dataEntity, references));
      default:
        throw new NotSupportedException();
    }
  }

  /// <summary>
  /// Combines two unsigned 32-bit fields, seconds and nanoseconds, read from the locations
  /// Initialize resolved; it depends on Initialize having run.
  /// </summary>
  private DateTime GetTimestamp(XnpSectionCollection sectionCollection)
  {
    uint seconds = BitConverter.ToUInt32(sectionCollection[this._timestampSElement.Section].Data, this._timestampSElement.DataSizeOffset);
    uint nanoseconds = BitConverter.ToUInt32(sectionCollection[this._timestampNsElement.Section].Data, this._timestampNsElement.DataSizeOffset);
    return ch.AlraBex.Lantaria.Xnp.V2.DateTimeExtensions.Create(seconds, nanoseconds);
  }

  /// <summary>
  /// Base for the builders of each entity kind. It receives one output value at a time and supplies
  /// the invalid-value handling, the amplitude offset and the fixed-limits severity rule.
  /// </summary>
  private abstract class DataItemBuilder
  {
    /// <summary>
    /// True only when the entity has an amplitude fixed-limits alarm and that alarm is active.
    /// Otherwise GetSeverityLevel reports NotApplicable whatever the device sent.
    /// </summary>
    private readonly bool _hasFixedLimitsAlarm;

    public abstract XmxStaticDataItem CreateItem(
      uint reference,
      DateTime timeStamp,
      float value,
      XmxDataFlags flags,
      SeverityLevel severity,
      float? speed);

    /// <summary>
    /// Added by GetValue to every finite value; a subclass may overwrite it, as the DC builder sets
    /// it to zero.
    /// </summary>
    protected float AmplitudeConversionOffset { private get; set; }

    protected DataItemBuilder(IXmxStaticDataEntity staticDataEntity)
    {
      this._hasFixedLimitsAlarm = staticDataEntity is IAlarmStaticDataEntity alarmStaticDataEntity && alarmStaticDataEntity.AmplitudeFixedLimitsAlarm.IsActive;
      this.AmplitudeConversionOffset = XmxDataParserBase.GetAmplitudeConversionOffset(staticDataEntity);
    }

    /// <summary>
    /// Returns null for NaN or infinity and otherwise the value plus the offset; for example, 2.5
    /// with an offset of -1 gives 1.5. A null input stays null.
    /// </summary>
    protected float? GetValue(float? value)
    {
      if (value.HasValue)
      {
        if (float.IsInfinity(value.Value) || float.IsNaN(value.Value))
          return new float?();
        float? currentValue = value;
        float conversionOffset = this.AmplitudeConversionOffset;
        float? convertedValue;
        if (!currentValue.HasValue)
        {
          convertedValue = new float?();
        }
        else
        {
          convertedValue = new float?(currentValue.GetValueOrDefault() + conversionOffset);
        }
        value = convertedValue;
      }
      return value;
    }

    /// <summary>
    /// Compares the underlying byte values, so severities 2 and 5 give 5; an empty argument list
    /// gives level 0.
    /// </summary>
    protected static SeverityLevel Max(params SeverityLevel[] severities)
    {
      byte maximum = 0;
      foreach (SeverityLevel severity in severities)
        maximum = Math.Max(maximum, (byte) severity);
      return (SeverityLevel) maximum;
    }

    protected SeverityLevel GetSeverityLevel(SeverityLevel level) => !this._hasFixedLimitsAlarm ? SeverityLevel.NotApplicable : level;
  }

  /// <summary>
  /// Holds one component of a multi-part entity, already passed through GetValue, with its
  /// severity, until its partner components arrive.
  /// </summary>
  private class PendingValue(float? value, SeverityLevel severity)
  {
    public float? Value { get; } = value;

    public SeverityLevel Severity { get; } = severity;
  }

  /// <summary>
  /// Creates static data items from values produced by a scalar type entity
  /// </summary>
  private class ScalarDataItemBuilder : XmxExtractedDataParser.DataItemBuilder
  {
    private readonly IXmxScalarDataEntity _entity;
    private readonly uint _reference;

    /// <summary>
    /// Requires exactly one reference; a null reference array or a null entity throws
    /// ArgumentNullException.
    /// </summary>
    public ScalarDataItemBuilder(IXmxScalarDataEntity entity, uint[] references)
      : base(entity)
    {
      if (references == null)
        throw new ArgumentNullException(StringTable.Get(41975));
      if (references.Length != 1)
        throw new ArgumentException(StringTable.Get(41978), StringTable.Get(41975));
      this._entity = entity ?? throw new ArgumentNullException(StringTable.Get(41948));
      this._reference = references[0];
    }

    /// <inheritdoc />
    public override XmxStaticDataItem CreateItem(
      uint reference,
      DateTime timeStamp,
      float value,
      XmxDataFlags flags,
      SeverityLevel severity,
      float? speed)
    {
      // A builder accepts only the reference it was created with.
      if (reference != this._reference)
        throw new ArgumentException(StringTable.Get(44103), StringTable.Get(44215));
      XmxScalarDataItem xmxScalarDataItem = new XmxScalarDataItem(this._entity, timeStamp, this.GetValue(new float?(value)), flags, speed);
      xmxScalarDataItem.SeverityLevel = this.GetSeverityLevel(severity);
      return xmxScalarDataItem;
    }
  }

  /// <summary>
  /// Creates static data items from values produced by a scalar domain type entity
  /// </summary>
  private class ScalarDomainDataItemBuilder : XmxExtractedDataParser.DataItemBuilder
  {
    private readonly XmxScalarDomainDataEntity _entity;
    private readonly uint _reference;
    private readonly DcDomainParameters _dcDomainParameters;
    /// <summary>
    /// Chosen once in the constructor: either the sensor-based electrical-to-engineering formula or
    /// the identity.
    /// </summary>
    private Func<float, float> _electricalToEngineeringConversion;
    private readonly float _dcExtractionOffset;

    /// <summary>Initializes a new instance of the <see cref="ScalarDomainDataItemBuilder" /> class. </summary>
    /// <param name="entity">The entity.</param>
    /// <exception cref="T:System.ArgumentException">If references does not hold exactly one reference.</exception>
    public ScalarDomainDataItemBuilder(XmxScalarDomainDataEntity entity, uint[] references)
      : base(entity)
    {
      if (references == null)
        throw new ArgumentNullException(StringTable.Get(44217));
      if (references.Length != 1)
        throw new ArgumentException(StringTable.Get(44172), StringTable.Get(44217));
      this._entity = entity ?? throw new ArgumentNullException(StringTable.Get(44254));
      this._reference = references[0];
      // These casts rely on the entity having DC domain parameters on a dynamic block;
      // GetEntityBuilder checks this before choosing this builder.
      this._dcDomainParameters = (DcDomainParameters)_entity.DomainParameters;
      XmxDynamicProcessingBlock processingBlock = (XmxDynamicProcessingBlock)_entity.ProcessingBlock;
      this._dcExtractionOffset = this._dcDomainParameters.Gap.ConvertToReference().Value;
      // The formula is used when "the sensor measures voltage or current" has the same truth value
      // as "the gap is in electrical units"; in the other two combinations values pass through
      // unchanged.
      if ((SystemUnitsProvider.PhysicalQuantities.Voltage.Equals(processingBlock.InputChannel.SensorChain.PhysicalQuantity) || SystemUnitsProvider.PhysicalQuantities.Current.Equals(processingBlock.InputChannel.SensorChain.PhysicalQuantity)) == this._dcDomainParameters.IsGapInElectricalUnit)
      {
        PhysicalValueRange sensorSystemRange = processingBlock.InputChannel.SensorChain.SensorSystemRange;
        float sensitivity = (float)processingBlock.InputChannel.SensorChain.Sensitivity;
        // The electrical reference point is the range maximum when sensitivity is negative and the
        // range minimum otherwise.
        float offsetElectrical = (sensitivity < 0.0f ? sensorSystemRange.MaximumPhysicalValue : sensorSystemRange.MinimumPhysicalValue).ConvertToReference().Value;
        float offsetEngineering = processingBlock.InputChannel.SensorChain.SensorSystemInputOffset.ConvertToReference().Value;
        float entityOffset = this._dcDomainParameters.Gap.ConvertToReference().Value;
        // Example: input 5, electrical offset 1, sensitivity 2, engineering offset 0.5 and gap 1
        // give (5 - 1) / 2 + 0.5 - 1 = 1.5, or -1.5 when inverted. A zero sensitivity gives
        // infinity or NaN, which GetValue turns into null.
        this._electricalToEngineeringConversion = inputValue =>
        {
            float engineeringValue = (inputValue - offsetElectrical) / sensitivity + offsetEngineering - entityOffset;
            if (this._dcDomainParameters.IsInverted)
                engineeringValue *= -1f;
            return engineeringValue;
        };
      }
      else
        this._electricalToEngineeringConversion = f => f;
      if (!(_entity.ProcessingBlock is XmxDynamicProcessingBlock))
        throw new NotSupportedException(StringTable.Get(44325));
      // When the gap is in electrical units, the base amplitude offset is cleared, so GetValue
      // adds nothing after this builder's own conversion.
      if (!this._dcDomainParameters.IsGapInElectricalUnit)
        return;
      this.AmplitudeConversionOffset = 0.0f;
    }

    /// <inheritdoc />
    public override XmxStaticDataItem CreateItem(
      uint reference,
      DateTime timeStamp,
      float value,
      XmxDataFlags flags,
      SeverityLevel severity,
      float? speed)
    {
      if (reference != this._reference)
        throw new ArgumentException(StringTable.Get(44486), StringTable.Get(45003));
      // The DC conversion runs before GetValue, so any remaining amplitude offset is added to the
      // converted value.
      value = this._electricalToEngineeringConversion(value);
      float? convertedValue = this.GetValue(new float?(value));
      XmxScalarDataItem xmxScalarDataItem = new XmxScalarDataItem(_entity, timeStamp, convertedValue, flags, speed);
      xmxScalarDataItem.SeverityLevel = this.GetSeverityLevel(severity);
      return xmxScalarDataItem;
    }
  }

  /// <summary>
  /// Creates static data items from values produced by a vector (polar) type entity
  /// </summary>
  private class VectorDataItemBuilder : XmxExtractedDataParser.DataItemBuilder
  {
    private readonly IXmxVectorDataEntity _entity;
    private readonly uint _amplitudeReference;
    private readonly uint _phaseReference;
    /// <summary>
    /// Guards the pending amplitude and phase, so that concurrent calls on one builder read, store
    /// and clear them as a single step.
    /// </summary>
    private readonly object _creationLock = new object();
    private XmxExtractedDataParser.PendingValue _amplitude;
    private XmxExtractedDataParser.PendingValue _phase;

    /// <summary>
    /// Requires two references: amplitude first, then phase.
    /// </summary>
    public VectorDataItemBuilder(IXmxVectorDataEntity entity, uint[] references)
      : base(entity)
    {
      if (references == null)
        throw new ArgumentNullException(StringTable.Get(44587));
      if (references.Length != 2)
        throw new ArgumentException(StringTable.Get(44639), StringTable.Get(44587));
      this._entity = entity ?? throw new ArgumentNullException(StringTable.Get(44791));
      this._amplitudeReference = references[0];
      this._phaseReference = references[1];
    }

    /// <inheritdoc />
    public override XmxStaticDataItem CreateItem(
      uint reference,
      DateTime timeStamp,
      float value,
      XmxDataFlags flags,
      SeverityLevel severity,
      float? speed)
    {
      XmxStaticDataItem xmxStaticDataItem;
      // Both components get the same invalid-value check and amplitude offset before being stored
      // or combined.
      float? convertedValue = this.GetValue(new float?(value));
      lock (this._creationLock)
      {
        // If the partner is not pending, this component is stored and null is returned. Otherwise
        // both form one item and the partner is cleared. A second amplitude that arrives before
        // any phase replaces the first.
        if (reference == this._amplitudeReference)
        {
          if (this._phase == null)
          {
            this._amplitude = new XmxExtractedDataParser.PendingValue(convertedValue, severity);
            xmxStaticDataItem = null;
          }
          else
          {
            XmxVectorDataItem xmxVectorDataItem;
            // If either component is invalid (null), the result is an item without a value rather
            // than no item.
            if (convertedValue.HasValue && this._phase.Value.HasValue)
              xmxVectorDataItem = new XmxVectorDataItem(this._entity, timeStamp, new LantariaPolarValue?(new LantariaPolarValue(convertedValue.Value, this._phase.Value.Value)), flags, speed);
            else
              xmxVectorDataItem = new XmxVectorDataItem(this._entity, timeStamp, new LantariaPolarValue?(), flags, speed);
            // Item severity is the higher of the two component severities, reported as
            // NotApplicable when no fixed-limits alarm is active.
            xmxVectorDataItem.SeverityLevel = this.GetSeverityLevel(XmxExtractedDataParser.DataItemBuilder.Max(severity, this._phase.Severity));
            xmxStaticDataItem = xmxVectorDataItem;
            this._phase = null;
          }
        }
        else
        {
          // Any reference other than the two given at construction throws.
          if (reference != this._phaseReference)
            throw new ArgumentException(StringTable.Get(44849), StringTable.Get(44905));
          if (this._amplitude == null)
          {
            this._phase = new XmxExtractedDataParser.PendingValue(convertedValue, severity);
            xmxStaticDataItem = null;
          }
          else
          {
            XmxVectorDataItem xmxVectorDataItem;
            if (convertedValue.HasValue && this._amplitude.Value.HasValue)
              xmxVectorDataItem = new XmxVectorDataItem(this._entity, timeStamp, new LantariaPolarValue?(new LantariaPolarValue(this._amplitude.Value.Value, convertedValue.Value)), flags, speed);
            else
              xmxVectorDataItem = new XmxVectorDataItem(this._entity, timeStamp, new LantariaPolarValue?(), flags, speed);
            xmxVectorDataItem.SeverityLevel = this.GetSeverityLevel(XmxExtractedDataParser.DataItemBuilder.Max(severity, this._amplitude.Severity));
            xmxStaticDataItem = xmxVectorDataItem;
            this._amplitude = null;
          }
        }
      }
      return xmxStaticDataItem;
    }
  }

  /// <summary>
  /// Creates static data items from values produced by a tuned spectra type entity
  /// </summary>
  private class FrequencyLineDataItemBuilder : XmxExtractedDataParser.DataItemBuilder
  {
    private readonly XmxFrequencyLineDomainDataEntity _entity;
    private readonly uint _amplitudeReference;
    private readonly uint _frequencyReference;
    private XmxExtractedDataParser.PendingValue _amplitude;
    private XmxExtractedDataParser.PendingValue _frequency;

    /// <summary>
    /// Requires two references: amplitude first, then frequency.
    /// </summary>
    public FrequencyLineDataItemBuilder(XmxFrequencyLineDomainDataEntity entity, uint[] references)
      : base(entity)
    {
      if (references == null)
        throw new ArgumentNullException(StringTable.Get(44902));
      if (references.Length != 2)
        throw new ArgumentException(StringTable.Get(46737), StringTable.Get(44902));
      this._entity = entity ?? throw new ArgumentNullException(StringTable.Get(46827));
      this._amplitudeReference = references[0];
      this._frequencyReference = references[1];
    }

    /// <inheritdoc />
    public override XmxStaticDataItem CreateItem(
      uint reference,
      DateTime timeStamp,
      float value,
      XmxDataFlags flags,
      SeverityLevel severity,
      float? speed)
    {
      XmxStaticDataItem xmxStaticDataItem;
      float? convertedValue = this.GetValue(new float?(value));
      // Pairs components the same way as the vector builder, with frequency in place of phase: the
      // first part is stored, the second emits the item and clears the stored part.
      if (reference == this._amplitudeReference)
      {
        if (this._frequency == null)
        {
          this._amplitude = new XmxExtractedDataParser.PendingValue(convertedValue, severity);
          xmxStaticDataItem = null;
        }
        else
        {
          XmxFrequencyLineDataItem frequencyLineDataItem;
          // If either component is invalid, the item carries no value.
          if (convertedValue.HasValue && this._frequency.Value.HasValue)
            frequencyLineDataItem = new XmxFrequencyLineDataItem(this._entity, timeStamp, new LantariaFrequencyLineValue?(new LantariaFrequencyLineValue(convertedValue.Value, this._frequency.Value.Value)), flags, speed);
          else
            frequencyLineDataItem = new XmxFrequencyLineDataItem(this._entity, timeStamp, new LantariaFrequencyLineValue?(), flags, speed);
          // Uses the higher severity of amplitude and frequency.
          frequencyLineDataItem.SeverityLevel = this.GetSeverityLevel(XmxExtractedDataParser.DataItemBuilder.Max(severity, this._frequency.Severity));
          xmxStaticDataItem = frequencyLineDataItem;
          this._frequency = null;
        }
      }
      else
      {
        if (reference != this._frequencyReference)
          throw new ArgumentException(StringTable.Get(46788), StringTable.Get(46903));
        if (this._amplitude == null)
        {
          this._frequency = new XmxExtractedDataParser.PendingValue(convertedValue, severity);
          xmxStaticDataItem = null;
        }
        else
        {
          XmxFrequencyLineDataItem frequencyLineDataItem;
          if (convertedValue.HasValue && this._amplitude.Value.HasValue)
            frequencyLineDataItem = new XmxFrequencyLineDataItem(this._entity, timeStamp, new LantariaFrequencyLineValue?(new LantariaFrequencyLineValue(this._amplitude.Value.Value, convertedValue.Value)), flags, speed);
          else
            frequencyLineDataItem = new XmxFrequencyLineDataItem(this._entity, timeStamp, new LantariaFrequencyLineValue?(), flags, speed);
          frequencyLineDataItem.SeverityLevel = this.GetSeverityLevel(XmxExtractedDataParser.DataItemBuilder.Max(severity, this._amplitude.Severity));
          xmxStaticDataItem = frequencyLineDataItem;
          this._amplitude = null;
        }
      }
      return xmxStaticDataItem;
    }
  }

  /// <summary>
  /// Builds phasor items from three components, whose references are given in the order amplitude,
  /// phase, frequency.
  /// </summary>
  private class PhasorDataItemBuilder : XmxExtractedDataParser.DataItemBuilder
  {
    private readonly XmxPhasorDomainDataEntity _entity;
    private readonly uint _amplitudeReference;
    private readonly uint _phaseReference;
    private readonly uint _frequencyReference;
    private XmxExtractedDataParser.PendingValue _amplitude;
    private XmxExtractedDataParser.PendingValue _phase;
    private XmxExtractedDataParser.PendingValue _frequency;

    public PhasorDataItemBuilder(XmxPhasorDomainDataEntity entity, uint[] references)
      : base(entity)
    {
      if (references == null)
        throw new ArgumentNullException(StringTable.Get(44915));
      if (references.Length != 3)
        throw new ArgumentException(StringTable.Get(45041), StringTable.Get(44915));
      this._entity = entity ?? throw new ArgumentNullException(StringTable.Get(45021));
      this._amplitudeReference = references[0];
      this._phaseReference = references[1];
      this._frequencyReference = references[2];
    }

    /// <inheritdoc />
    public override XmxStaticDataItem CreateItem(
      uint reference,
      DateTime timeStamp,
      float value,
      XmxDataFlags flags,
      SeverityLevel severity,
      float? speed)
    {
      XmxStaticDataItem xmxStaticDataItem;
      float? convertedValue = this.GetValue(new float?(value));
      // An item is emitted only when the arriving component finds both others pending. Example:
      // amplitude, phase and frequency arriving in turn are stored, stored, then combined on
      // frequency, which clears amplitude and phase.
      if (reference == this._amplitudeReference)
      {
        if (this._phase == null || this._frequency == null)
        {
          this._amplitude = new XmxExtractedDataParser.PendingValue(convertedValue, severity);
          xmxStaticDataItem = null;
        }
        else
        {
          XmxPhasorDataItem xmxPhasorDataItem;
          // If any of the three components is invalid, the item carries no value.
          if (convertedValue.HasValue && this._phase.Value.HasValue && this._frequency.Value.HasValue)
            xmxPhasorDataItem = new XmxPhasorDataItem(this._entity, timeStamp, new LantariaPhasorValue?(new LantariaPhasorValue(convertedValue.Value, this._phase.Value.Value, this._frequency.Value.Value)), flags, speed);
          else
            xmxPhasorDataItem = new XmxPhasorDataItem(this._entity, timeStamp, new LantariaPhasorValue?(), flags, speed);
          // Severity is the highest of the three component severities.
          xmxPhasorDataItem.SeverityLevel = this.GetSeverityLevel(XmxExtractedDataParser.DataItemBuilder.Max(severity, this._phase.Severity, this._frequency.Severity));
          xmxStaticDataItem = xmxPhasorDataItem;
          this._phase = null;
          this._frequency = null;
        }
      }
      else if (reference == this._phaseReference)
      {
        if (this._amplitude == null || this._frequency == null)
        {
          this._phase = new XmxExtractedDataParser.PendingValue(convertedValue, severity);
          xmxStaticDataItem = null;
        }
        else
        {
          XmxPhasorDataItem xmxPhasorDataItem;
          if (convertedValue.HasValue && this._amplitude.Value.HasValue && this._frequency.Value.HasValue)
            xmxPhasorDataItem = new XmxPhasorDataItem(this._entity, timeStamp, new LantariaPhasorValue?(new LantariaPhasorValue(this._amplitude.Value.Value, convertedValue.Value, this._frequency.Value.Value)), flags, speed);
          else
            xmxPhasorDataItem = new XmxPhasorDataItem(this._entity, timeStamp, new LantariaPhasorValue?(), flags, speed);
          xmxPhasorDataItem.SeverityLevel = this.GetSeverityLevel(XmxExtractedDataParser.DataItemBuilder.Max(severity, this._amplitude.Severity, this._frequency.Severity));
          xmxStaticDataItem = xmxPhasorDataItem;
          this._amplitude = null;
          this._frequency = null;
        }
      }
      else
      {
        // Any reference other than the three given at construction throws.
        if (reference != this._frequencyReference)
          throw new ArgumentException(StringTable.Get(43069), StringTable.Get(43115));
        if (this._amplitude == null || this._phase == null)
        {
          this._frequency = new XmxExtractedDataParser.PendingValue(convertedValue, severity);
          xmxStaticDataItem = null;
        }
        else
        {
          XmxPhasorDataItem xmxPhasorDataItem;
          if (convertedValue.HasValue && this._amplitude.Value.HasValue && this._phase.Value.HasValue)
            xmxPhasorDataItem = new XmxPhasorDataItem(this._entity, timeStamp, new LantariaPhasorValue?(new LantariaPhasorValue(this._amplitude.Value.Value, this._phase.Value.Value, convertedValue.Value)), flags, speed);
          else
            xmxPhasorDataItem = new XmxPhasorDataItem(this._entity, timeStamp, new LantariaPhasorValue?(), flags, speed);
          xmxPhasorDataItem.SeverityLevel = this.GetSeverityLevel(XmxExtractedDataParser.DataItemBuilder.Max(severity, this._amplitude.Severity, this._phase.Severity));
          xmxStaticDataItem = xmxPhasorDataItem;
          this._amplitude = null;
          this._phase = null;
        }
      }
      return xmxStaticDataItem;
    }
  }
}
