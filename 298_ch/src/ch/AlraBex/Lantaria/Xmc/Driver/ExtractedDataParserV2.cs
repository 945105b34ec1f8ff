/*
 * Turns each extraction packet of an XMC device into static data items, grouped under the packet's
 * timestamp. The constructor maps every reference of the device's active principal static entities
 * to a pair: the data-entity controller and an entity builder. Processing blocks with the
 * sensor-OK check enabled are registered under a shared pair holding neither. Initialize must run
 * next: it stores the timestamp setter, finds where the seconds and nanoseconds timestamps sit in
 * a packet, and gets the processing block elements whose output blocks name those references.
 * CreateItems then reads value, severity, flags and optional speed for each output block and hands
 * them to the builder for that reference. Vector, frequency-line and phasor builders keep partial
 * values between calls and return an item only once all their parts have arrived.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Configuration.Xmc.V2;
using ch.AlraBex.Lantaria.Data;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.Xmc.Driver;
using ch.AlraBex.Lantaria.Xmc.Xnp;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    /// <summary>
    /// Parser for static data from extraction point. It assigns the content of extraction packet into specific <see cref="XmcStaticDataItem"/> objects and package them by time stamps.
    /// </summary>
    internal class ExtractedDataParserV2 : DynamicDataConfigIdValidator
    {
        #region Fields

        /// <summary>
        /// Parser name; CreateItems and the trace and error log lines use it as a prefix.
        /// </summary>
        private const string NAME = "XMC Extracted Data Parser";
        /// <summary>
        /// Names of the extracted value elements that Initialize looks up to find the timestamp
        /// fields in each packet.
        /// </summary>
        private const string TIMESTAMP_S = "TimestampS";
        private const string TIMESTAMP_NS = "TimestampNs";

        /// <summary>
        /// Static, so it is shared by every instance and by the static GetEntityBuilder.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ExtractedDataParserV2));
        /// <summary>
        /// Key is a device reference. The value pairs the controller, null when none was found,
        /// with the builder, null for sensor-OK references. All references of one entity point to
        /// the same tuple, so the controller checks in CreateItems give the same answer for every
        /// part of that entity.
        /// </summary>
        private readonly Dictionary<uint, Tuple<IDataProviderDataEntityController, EntityBuilderBase>> _staticDataEntityReference = new Dictionary<uint, Tuple<IDataProviderDataEntityController, EntityBuilderBase>>();
        /// <summary>
        /// The next four fields are set only by Initialize and stay null until it has run.
        /// </summary>
        private XnpDataTimestampSetter _dataTimestampSetter;
        private ValueElement _timestampSElement;
        private ValueElement _timestampNsElement;
        private IEnumerable<ProcessingBlockElement> _processingBlocks;
        /// <summary>
        /// Kept so Initialize can run the same entity query again and log lines can name the
        /// device.
        /// </summary>
        private readonly IDevice _device;

        #endregion Fields

        #region Properties

        /// <inheritdoc />
        public sealed override string Name => NAME;

        /// <summary>
        /// Gets the data entity controllers.
        /// </summary>
        public IEnumerable<IDataEntityController> DataEntityControllers
        {
            // Only non-null controllers are returned. Distinct removes the repeats that come from
            // multi-reference entities sharing one tuple. Each call builds a fresh array.
            get
            {
                // ToArrray to avoid an IEnumerable.Enumerate() method call whenever a cast to IEnumerable<T> is needed.
                return _staticDataEntityReference.Where(e => e.Value.Item1 != null).Select(e => e.Value.Item1).Distinct().ToArray();
            }
        }

        #endregion Properties

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtractedDataParserV2" /> class.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="dataProviderEntityControllersProvider">The data provider entity controllers provider.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="device" /> is <see langword="null" />.
        /// </exception>
        /// <exception cref="System.FormatException">
        /// An exception occurred while preparing the extraction point parser with the given XMC configuration.
        /// </exception>
        public ExtractedDataParserV2(IDevice device, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
        {
            // Dereferenced inside the try, so a null device surfaces through the catch below
            // rather than at this assignment.
            _device = device;
            try
            {
                // One pair with no controller and no builder, shared by all sensor-OK references.
                // CreateItems skips these references quietly instead of logging them as unknown.
                var nullTuple = new Tuple<IDataProviderDataEntityController, EntityBuilderBase>(null, null);

                // Only active tacho blocks with the sensor-OK check enabled register their check
                // reference. Dictionary.Add throws on a reference that is already present, and the
                // catch below handles that.
                foreach (var pb in device.GetProcessingBlocks<XmcTachoProcessingBlock>(pb => pb.IsActive && pb.SensorOkCheckEnabled))
                {
                    _staticDataEntityReference.Add(DeviceReference.BuildProcessingBlockSensorOkCheckReference(pb), nullTuple); // Add to static processing block references
                }

                // Same registration for active dynamic blocks with the sensor-OK check enabled.
                // Their references share the dictionary with the tacho ones, so an overlap throws.
                foreach (var pb in device.GetProcessingBlocks<XmcDynamicProcessingBlock>(pb => pb.IsActive && pb.SensorOkCheckEnabled))
                {
                    _staticDataEntityReference.Add(DeviceReference.BuildProcessingBlockSensorOkCheckReference(pb), nullTuple); // Add to static processing block references
                }

                // Machine static entities and SElteTo entities are merged with Union, which also
                // drops an entity found in both sets. Only active entities in principal
                // measurement mode get builders. The covariant cast lets both value collections be
                // combined as the common base type, and ToArray materialises the query before the
                // loop.
                foreach (var entity in (from e in (_device.GetEntities<XmcMachineStaticDataEntity>().Values as IEnumerable<XmcStaticDataEntity>).Union(_device.GetEntities<XmcSElteToEntity>().Values)
                                        where e.IsActive && e.MeasurementMode == XmcMeasurementMode.Principal
                                        select e).ToArray())
                {
                    // The reference array picks no builder by itself, but it is passed to the
                    // builder, whose constructor requires a fixed length: 1 for scalars, 2 for
                    // vectors and frequency lines, 3 for phasors.
                    var references = DeviceReference.GetReferenceOnDevice(entity);
                    var eb = GetEntityBuilder(entity, dataProviderEntityControllersProvider, references);
                    foreach (var reference in references)
                    {
                        // Every reference of the entity maps to the same tuple, so a single
                        // builder receives all of that entity's parts.
                        _staticDataEntityReference.Add(reference, eb);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions that ExceptionHelper reports as unwrappable propagate unchanged.
                // Anything else is wrapped in a FormatException, such as a duplicate key from
                // Dictionary.Add, a wrong reference count, or NotSupportedException for an
                // unhandled entity type.
                if (ExceptionHelper.IsUnwrappable(ex))
                {
                    throw;
                }

                throw new FormatException("An exception occurred while preparing the extraction point parser with the given XMC configuration.", ex);
            }
        }

        #endregion Construction

        #region Public Methods

        /// <inheritdoc />
        public void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter)
        {
            // Must run before CreateItems or GetItemTimestamp, because both read the setter, the
            // timestamp positions and the processing blocks assigned here. The base class receives
            // the packet description before Parser is queried below.
            _dataTimestampSetter = dataTimestampSetter;
            base.Initialize(packetDescription);

            // Each element gives a section and an offset inside it; GetTimestamp reads both fields
            // from these positions on every packet.
            _timestampSElement = Parser.GetExtractedDataValueElement(TIMESTAMP_S);
            _timestampNsElement = Parser.GetExtractedDataValueElement(TIMESTAMP_NS);

            // Rebuilt with the same query the constructor uses, but mapping each reference to its
            // entity instead of its builder. A duplicate reference here throws from Dictionary.Add
            // without the FormatException wrapping the constructor applies.
            var staticEntities = new Dictionary<uint, XmcStaticDataEntity>();
            foreach (var entity in (from e in (_device.GetEntities<XmcMachineStaticDataEntity>().Values as IEnumerable<XmcStaticDataEntity>).Union(_device.GetEntities<XmcSElteToEntity>().Values)
                                    where e.IsActive && e.MeasurementMode == XmcMeasurementMode.Principal
                                    select e).ToArray())
            {
                foreach (uint reference in DeviceReference.GetReferenceOnDevice(entity))
                {
                    staticEntities.Add(reference, entity);
                }
            }

            // From these entities, Parser resolves the processing block elements. Each output
            // block carries a reference and the packet positions of its value, severity, flags and
            // optional speed, which CreateItems reads.
            _processingBlocks = Parser.GetProcessingBlockElements(staticEntities);
        }

        /// <inheritdoc />
        public DateTime GetItemTimestamp(XnpSectionCollection sectionCollection)
        {
            // Decodes the same way CreateItems does, but skips the data-config check and returns
            // the raw packet time without the conversion offset applied by the timestamp setter.
            return GetTimestamp(sectionCollection);
        }

        /// <inheritdoc />
        public IEnumerable<XmcStaticDataItem> CreateItems(XnpSectionCollection sectionCollection, TimeSpan timestampConversionOffset, bool allData)
        {
            // The base-class check on the packet runs before any field is read from it.
            CheckDataConfigId(sectionCollection);

            // Read data for result calculation
            var dataItems = new List<XmcStaticDataItem>();

            // The raw packet time goes through the timestamp setter together with the conversion
            // offset. Only the result is used for the update-rate filter and for the items; the
            // raw value appears only in the trace line.
            var timestamp = GetTimestamp(sectionCollection);
            var trueTimeStamp = _dataTimestampSetter.GetTimestamp(timestamp, timestampConversionOffset);
            _logger.Trace($"{Name}: {timestamp:yyyy-MM-dd HH:mm:ss.fff} + offset {trueTimeStamp:yyyy-MM-dd HH:mm:ss.fff}");
            // Items come out in processing-block order, then output-block order. A multi-part
            // entity yields its item at whichever of its parts is read last.
            foreach (var pb in _processingBlocks)
            {
                foreach (var outputBlockElement in pb.OutputBlocks)
                {
                    // An output block whose reference was never registered is logged and skipped,
                    // so one unknown reference does not drop the rest of the packet.
                    if (!_staticDataEntityReference.TryGetValue(outputBlockElement.Reference, out var e))
                    {
                        _logger.Error($"{Name}: Static value data element does not exist for Device {_device.Name} and Reference {outputBlockElement.Reference}");
                        continue;
                    }

                    // Sensor-OK references and entities whose controller was not found have a null
                    // controller and are skipped without logging.
                    if (e.Item1 == null)
                    {
                        continue;
                    }

                    // When allData is set, both the usage check and the update-rate filter are
                    // bypassed, so every registered entity with a controller produces data.
                    if (!allData)
                    {
                        if (!e.Item1.IsUsed)
                        {
                            continue;
                        }

                        // Keeps a packet only when its timestamp is a whole multiple of the update
                        // rate in ticks. For a rate of one second (10,000,000 ticks), a timestamp
                        // at .500 s leaves 5,000,000 and is skipped, while one at a whole second
                        // leaves 0 and is kept. All parts of an entity share this controller, so
                        // they pass or fail together.
                        var driverSupportedUpdateRate = e.Item1.GetDriverSupportedUpdateRate();
                        if (trueTimeStamp.Ticks % driverSupportedUpdateRate.Ticks != 0)
                        {
                            continue;
                        }
                    }

                    // Value, severity and flags are read as 4-byte fields from the sections and
                    // offsets the parser resolved, in the host byte order BitConverter uses. The
                    // severity word is then cast straight to SeverityLevel.
                    var value = BitConverter.ToSingle(sectionCollection[outputBlockElement.Value.Section].Data, outputBlockElement.Value.DataSizeOffset);
                    var severityLevel = BitConverter.ToUInt32(sectionCollection[outputBlockElement.Severity.Section].Data, outputBlockElement.Severity.DataSizeOffset);
                    var flags = (XmcDataFlags)BitConverter.ToUInt32(sectionCollection[outputBlockElement.Flags.Section].Data, outputBlockElement.Flags.DataSizeOffset);
                    // Stays null when the output block has no speed position, and the builder
                    // passes that null on to the item.
                    float? speedValue = null;

                    if (outputBlockElement.SpeedValue != null) // Speed is specified
                    {
                        speedValue = BitConverter.ToSingle(sectionCollection[outputBlockElement.SpeedValue.Section].Data, outputBlockElement.SpeedValue.DataSizeOffset);
                    }

                    // This is the same tuple as e, so Item2 is the builder for this reference. It
                    // returns null while a multi-part entity is still waiting for other parts, and
                    // such results are not added.
                    var dataItem = _staticDataEntityReference[outputBlockElement.Reference].Item2.CreateItem(outputBlockElement.Reference, trueTimeStamp, value, flags, (SeverityLevel)severityLevel, speedValue);
                    if (dataItem != null)
                    {
                        dataItems.Add(dataItem);
                    }
                }
            }
            // The list can be empty, for example when every output block is filtered out or still
            // incomplete.
            return dataItems;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Looks up the controller by entity identifier. When none is found, it logs the entity
        /// name and still builds a builder paired with a null controller, so the references stay
        /// known but CreateItems skips them.
        /// </summary>
        private static Tuple<IDataProviderDataEntityController, EntityBuilderBase> GetEntityBuilder(XmcStaticDataEntity entity, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider, uint[] references)
        {
            EntityBuilderBase eb;

            if (!dataProviderEntityControllersProvider.TryGetEntityController(entity.Identifier, out var dataEntityController))
            {
                _logger.Error("Static input measured data ignored due to missing entity : " + entity.Name);
            }

            // Scalar machine entities take the else branch. Other types are matched by the switch,
            // and an unlisted type throws NotSupportedException, which the constructor wraps.
            if (!(entity is XmcMachineScalarDataEntity scalarEntity))
            {
                switch (entity)
                {
                    case XmcMachineVectorDataEntity vectorEntity:
                        eb = new VectorEntityBuilder(vectorEntity, references);
                        break;

                    case XmcMachineFrequencyLineDataEntity frequencyLineEntity:
                        eb = new FrequencyLineEntityBuilder(frequencyLineEntity, references);
                        break;

                    case XmcMachinePhasorDataEntity phasorEntity:
                        eb = new PhasorEntityBuilder(phasorEntity, references);
                        break;

                    // SElteTo entities are built as single-reference scalars through the
                    // interface-typed ScalarEntityBuilder.
                    case XmcSElteToEntity sMaxEntity:
                        eb = new ScalarEntityBuilder(sMaxEntity, references);
                        break;

                    default:
                        throw new NotSupportedException();
                }
            }
            else
            {
                // A scalar fed by DC extraction from a dynamic processing block needs the
                // rescaling that DriftScalarEntityBuilder performs. Every other scalar uses the
                // plain builder.
                if (scalarEntity.Extraction is XmcDcExtraction dcExtraction && dcExtraction.ProcessingBlock is XmcDynamicProcessingBlock) // use of DC extracted on Static machine channel
                {
                    eb = new DriftScalarEntityBuilder(scalarEntity, references);
                }
                else
                {
                    eb = new ScalarEntityBuilder(scalarEntity, references);
                }
            }

            return new Tuple<IDataProviderDataEntityController, EntityBuilderBase>(dataEntityController, eb);
        }

        /// <summary>
        /// Reads seconds and nanoseconds as unsigned 32-bit values from the positions found in
        /// Initialize and combines them with DateTimeExtensions.Create. Called before Initialize,
        /// the element fields are still null.
        /// </summary>
        private DateTime GetTimestamp(XnpSectionCollection sectionCollection)
        {
            var s = BitConverter.ToUInt32(sectionCollection[_timestampSElement.Section].Data, _timestampSElement.DataSizeOffset);
            var ns = BitConverter.ToUInt32(sectionCollection[_timestampNsElement.Section].Data, _timestampNsElement.DataSizeOffset);
            return DateTimeExtensions.Create(s, ns);
        }

        #endregion Private Methods

        #region Other

        /// <summary>
        /// Base <see langword="abstract" /> class for XMC Extraction point entity builder.
        /// </summary>
        private abstract class EntityBuilderBase
        {
            #region Fields

            /// <summary>
            /// Decided once per builder: true only when the entity has a fixed-limits alarm and
            /// that alarm is active.
            /// </summary>
            private readonly bool _hasFixedLimitsAlarm;

            #endregion Fields

            #region Constructors

            /// <summary>
            /// Initializes a new instance of the <see cref="EntityBuilderBase" /> class.
            /// </summary>
            /// <param name="staticDataEntity">The static data entity.</param>
            /// <exception cref="ArgumentNullException">
            /// <paramref name="staticDataEntity" /> is <see langword="null" />.
            /// </exception>
            protected EntityBuilderBase(IXmcStaticDataEntity staticDataEntity)
            {
                _hasFixedLimitsAlarm = staticDataEntity.FixedLimitsAlarm != null && staticDataEntity.FixedLimitsAlarm.IsActive;
                // Subclass constructors run after this and may overwrite the offset;
                // DriftScalarEntityBuilder sets it to 0 in electrical-value mode.
                AmplitudeConversionOffset = DynamicDataConfigIdValidator.GetAmplitudeConversionOffset(staticDataEntity);
            }

            #endregion Constructors

            #region Properties

            /// <summary>
            /// Gets or sets the amplitude conversion offset due to engineering unit conversion.
            /// </summary>
            /// <value>
            /// The amplitude conversion offset.
            /// </value>
            protected float AmplitudeConversionOffset { private get; set; }

            #endregion Properties

            #region Public Methods

            /// <summary>
            /// Gets the value.
            /// </summary>
            /// <param name="value">The value.</param>
            /// <returns></returns>
            protected float? GetValue(float? value)
            {
                // Null stays null, and NaN or an infinity becomes null, so no non-finite number
                // reaches an item. A finite value gets the amplitude conversion offset added; for
                // example, 3.5 with an offset of -1.0 gives 2.5.
                if (value != null)
                {
                    if (float.IsInfinity(value.Value) || float.IsNaN(value.Value))
                    {
                        value = null;
                    }
                    else
                    {
                        value = value + AmplitudeConversionOffset;
                    }
                }

                return value;
            }

            /// <summary>
            /// Maximum severity level from a collection of severities
            /// </summary>
            /// <param name="severities">The collection of severities</param>
            /// <returns>The maximum severity</returns>
            protected static SeverityLevel Max(params SeverityLevel[] severities)
            {
                // Compares the underlying values as bytes, starting from 0, so a call with no
                // arguments returns (SeverityLevel)0. Levels 2, 5 and 3 give level 5.
                byte max = 0;
                foreach (var severity in severities)
                {
                    max = Math.Max(max, (byte)severity);
                }
                return (SeverityLevel)max;
            }

            /// <summary>
            /// Gets the severity level.
            /// </summary>
            /// <param name="level">The severity level.</param>
            /// <returns></returns>
            protected SeverityLevel GetSeverityLevel(SeverityLevel level)
            {
                // Without an active fixed-limits alarm, the severity read from the packet is
                // discarded and NotApplicable is reported instead.
                if (!_hasFixedLimitsAlarm)
                {
                    return SeverityLevel.NotApplicable;
                }

                return level;
            }

            /// <summary>
            /// Create for a specific reference
            /// </summary>
            /// <param name="reference">The reference</param>
            /// <param name="timeStamp">The message time stamp</param>
            /// <param name="value">The value</param>
            /// <param name="flags">The flags</param>
            /// <param name="severity">The severity</param>
            /// <param name="speed">The speed</param>
            /// <exception cref="ArgumentNullException"><paramref name="timeStamp" /> is <see langword="null" />.</exception>
            /// <exception cref="ArgumentException"><paramref name="reference" /> is wrong.</exception>
            public abstract XmcStaticDataItem CreateItem(uint reference, DateTime timeStamp, float value, XmcDataFlags flags, SeverityLevel severity, float? speed);

            #endregion Public Methods
        }

        /// <summary>
        /// Scalar entity builder on temporary storage class
        /// </summary>
        private class PartialScalar
        {
            /// <summary>
            /// Value
            /// </summary>
            public float? Value { get; }

            /// <summary>
            /// Severity level
            /// </summary>
            public SeverityLevel Severity { get; }

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="value">Value</param>
            /// <param name="severity">Severity level</param>
            public PartialScalar(float? value, SeverityLevel severity)
            {
                // Holds one part that has already gone through GetValue, so a null Value means the
                // part was null or non-finite. The part waits here with its severity until the
                // other parts of the same entity arrive.
                Value = value;
                Severity = severity;
            }
        }

        /// <summary>
        /// Scalar entity builder
        /// </summary>
        private class ScalarEntityBuilder : EntityBuilderBase
        {
            #region Fields

            /// <summary>
            /// Typed as the interface so both scalar machine entities and SElteTo entities can be
            /// built here.
            /// </summary>
            private readonly IXmcScalarDataEntity _entity;
            private readonly uint _reference;

            #endregion Fields

            #region Constructors

            /// <summary>
            /// Initializes a new instance of the <see cref="ScalarEntityBuilder" /> class.
            /// </summary>
            /// <param name="entity">The static entity.</param>
            /// <param name="references">The references.</param>
            /// <exception cref="ArgumentNullException">
            /// <paramref name="references" /> is <see langword="null" />.
            /// or
            /// <paramref name="entity" /> is <see langword="null" />.
            /// </exception>
            /// <exception cref="ArgumentException"><paramref name="references" /> does not contain the expected number of references.</exception>
            public ScalarEntityBuilder(IXmcScalarDataEntity entity, uint[] references) : base(entity)
            {
                if (references == null)
                {
                    throw new ArgumentNullException(nameof(references));
                }

                // A scalar is read from exactly one output block, so any other count is rejected.
                if (references.Length != 1)
                {
                    throw new ArgumentException("Unexpected count of references.", nameof(references));
                }

                _entity = entity ?? throw new ArgumentNullException(nameof(entity));
                _reference = references[0];
            }

            #endregion Constructors

            #region Public Methods

            /// <summary>
            /// Create
            /// </summary>
            /// <param name="reference">The reference</param>
            /// <param name="timeStamp">The message time stamp</param>
            /// <param name="value">The value</param>
            /// <param name="flags">The flags</param>
            /// <param name="severity">The severity</param>
            /// <param name="speed">The speed</param>
            /// <exception cref="ArgumentNullException"><paramref name="timeStamp" /> is <see langword="null" />.</exception>
            /// <exception cref="ArgumentException"><paramref name="reference" /> is wrong.</exception>
            /// <returns></returns>
            public override XmcStaticDataItem CreateItem(uint reference, DateTime timeStamp, float value, XmcDataFlags flags, SeverityLevel severity, float? speed)
            {
                // Each call must bring this builder's own reference; a mismatch throws instead of
                // producing an item for another entity.
                if (reference != _reference)
                {
                    throw new ArgumentException("Wrong reference", nameof(reference));
                }

#pragma warning disable CS0618
                return new XmcScalarDataItem(_entity, timeStamp, GetValue(value), flags, speed) { SeverityLevel = GetSeverityLevel(severity) };
#pragma warning restore CS0618
            }

            #endregion Public Methods
        }

        /// <summary>
        /// Specialized Static Scalar entity builder on relative velocity (Dynamic).
        /// (When DC is used by static machine measure channel, parameter measurement scale factor is applied by driver).
        /// </summary>
        private class DriftScalarEntityBuilder : EntityBuilderBase
        {
            #region Fields

            private readonly XmcMachineScalarDataEntity _entity;
            private readonly uint _reference;
            /// <summary>
            /// The constructor guarantees this is a DC extraction on a dynamic processing block
            /// before any item is created.
            /// </summary>
            private readonly XmcDcExtraction _dcExtraction;

            #endregion Fields

            #region Constructors

            /// <summary>
            /// Initializes a new instance of the <see cref="DriftScalarEntityBuilder" /> class.
            /// </summary>
            /// <param name="entity">The static entity.</param>
            /// <param name="references">The references.</param>
            /// <exception cref="ArgumentNullException">
            /// <paramref name="references" /> is <see langword="null" />.
            /// or
            /// <paramref name="entity" /> is <see langword="null" />.
            /// </exception>
            /// <exception cref="ArgumentException"><paramref name="references" /> does not contain the expected number of references.</exception>
            public DriftScalarEntityBuilder(XmcMachineScalarDataEntity entity, uint[] references) : base(entity)
            {
                if (references == null)
                {
                    throw new ArgumentNullException(nameof(references));
                }

                if (references.Length != 1)
                {
                    throw new ArgumentException("Unexpected count of references.", nameof(references));
                }

                _entity = entity ?? throw new ArgumentNullException(nameof(entity));
                _reference = references[0];
                // Rechecks the condition GetEntityBuilder tested, so constructing this builder
                // with any other extraction throws NotSupportedException.
                _dcExtraction = entity.Extraction as XmcDcExtraction;
                if (_dcExtraction == null)
                {
                    throw new NotSupportedException("DC extraction is expected.");
                }

                if (!(_dcExtraction.ProcessingBlock is XmcDynamicProcessingBlock))
                {
                    throw new NotSupportedException("Dynamic extraction point parameter measurement is expected.");
                }

                // In electrical-value mode, the offset computed by the base constructor is
                // cleared, so GetValue adds nothing after the rescaling below.
                if (_dcExtraction.Mode == XmcDcExtractionMode.ElectricalValue)  // FW 2.4057 TotalBias = Raw value + 0 Bias
                {
                    AmplitudeConversionOffset = 0;
                }
            }

            #endregion Constructors

            #region Public Methods

            /// <summary>
            /// Create
            /// </summary>
            /// <param name="reference">The reference</param>
            /// <param name="timeStamp">The message time stamp</param>
            /// <param name="value">The value</param>
            /// <param name="flags">The flags</param>
            /// <param name="severity">The severity</param>
            /// <param name="speed">The speed</param>
            /// <exception cref="ArgumentNullException"><paramref name="timeStamp" /> is <see langword="null" />.</exception>
            /// <exception cref="ArgumentException"><paramref name="reference" /> is wrong.</exception>
            /// <returns></returns>
            public override XmcStaticDataItem CreateItem(uint reference, DateTime timeStamp, float value, XmcDataFlags flags, SeverityLevel severity, float? speed)
            {
                if (reference != _reference)
                {
                    throw new ArgumentException("Wrong reference", nameof(reference));
                }

                // Rescale raw value before sending it to driver
                float? innerValue = value;

                // Order of steps: divide by the sensitivity ratio, negate if inverted, add the
                // extraction offset converted to reference units, then pass the result through
                // GetValue for the non-finite check and the amplitude conversion offset.
                if (_dcExtraction != null)
                {
                    var sensitivityRatio = 1.0F;
                    switch (_dcExtraction.Mode)
                    {
                        case XmcDcExtractionMode.ElectricalValue:   // FW 2.4057 DC used by static machine measure channel
                            sensitivityRatio = 1.0F;
                            break;

                        // The ratio here is the input channel sensitivity converted to the
                        // reference electrical unit, divided by one physical unit converted to its
                        // reference. A ratio of 0.1 turns a raw 2.0 into 20.0.
                        case XmcDcExtractionMode.PhysicalValue:    // FW 2.4057 DC used by dynamic channel; selected a static machine measure channel
                            if (_dcExtraction.ProcessingBlock is XmcDynamicProcessingBlock dynamicProcessingBlock)
                            {
                                sensitivityRatio = dynamicProcessingBlock.InputChannel.SensitivityElectricalUnit.ConvertToReference(dynamicProcessingBlock.InputChannel.Sensitivity)
                                                   / dynamicProcessingBlock.InputChannel.SensitivityPhysicalUnit.ConvertToReference(1);
                            }
                            else
                            {
                                throw new NotSupportedException("DC extraction of a static extraction point parameter measurement is unexpected.");
                            }
                            break;

                        default:
                            // Any other mode throws NotSupportedException when an item is created,
                            // not when the builder is constructed.
                            throw new NotSupportedException();
                    }
                    // Worked example: raw 2.0 with ratio 0.1 gives 20.0; inversion makes it -20.0;
                    // an offset of 1.5 gives -18.5; a conversion offset of 0 leaves -18.5.
                    innerValue = innerValue / sensitivityRatio;

                    if (_dcExtraction.Inverted)
                    {
                        innerValue = innerValue * -1;
                    }

                    innerValue = innerValue + _dcExtraction.Offset.ConvertToReference().Value;

                    // A NaN or infinity produced by the steps above, such as from dividing by a
                    // zero ratio, becomes null here.
                    innerValue = GetValue(innerValue); // rescale with conversion factor
                }

                // Every valid call returns an item for the single reference; the value is null
                // only when GetValue rejected it.
                return new XmcScalarDataItem(_entity, timeStamp, innerValue, flags, speed) { SeverityLevel = GetSeverityLevel(severity) };
            }

            #endregion Public Methods
        }

        /// <summary>
        /// Vector entity builder
        /// </summary>
        private class VectorEntityBuilder : EntityBuilderBase
        {
            #region Fields

            private readonly XmcMachineVectorDataEntity _entity;
            private readonly uint _amplitudeReference;
            private readonly uint _phaseReference;
            /// <summary>
            /// Parts waiting for their counterpart. After any call, at most one of the two is set,
            /// because a completing call clears the parked one and does not store its own.
            /// </summary>
            private PartialScalar _amplitude;
            private PartialScalar _phase;
            /// <summary>
            /// Serialises access to the two parked fields when CreateItem is called concurrently on
            /// the same builder.
            /// </summary>
            private readonly object _creationLock = new object();

            #endregion Fields

            #region Constructors

            /// <summary>
            /// Initializes a new instance of the <see cref="VectorEntityBuilder" /> class.
            /// </summary>
            /// <param name="entity">The entity.</param>
            /// <param name="references">The references.</param>
            /// <exception cref="ArgumentNullException">
            /// <paramref name="references" /> is <see langword="null" />.
            /// or
            /// <paramref name="entity" /> is <see langword="null" />.
            /// </exception>
            /// <exception cref="ArgumentException"><paramref name="references" /> does not contain the expected number of references.</exception>
            public VectorEntityBuilder(XmcMachineVectorDataEntity entity, uint[] references) : base(entity)
            {
                if (references == null)
                {
                    throw new ArgumentNullException(nameof(references));
                }

                // references[0] is taken as the amplitude and references[1] as the phase, so the
                // order from DeviceReference.GetReferenceOnDevice matters.
                if (references.Length != 2)
                {
                    throw new ArgumentException("Unexpected count of references.", nameof(references));
                }

                _entity = entity ?? throw new ArgumentNullException(nameof(entity));
                _amplitudeReference = references[0];
                _phaseReference = references[1];
            }

            #endregion Constructors

            #region Public Methods

            /// <summary>
            /// Create
            /// </summary>
            /// <param name="reference">The reference</param>
            /// <param name="timeStamp">The message time stamp</param>
            /// <param name="value">The value</param>
            /// <param name="flags">The flags</param>
            /// <param name="severity">The severity</param>
            /// <param name="speed">The speed</param>
            /// <exception cref="ArgumentNullException"><paramref name="timeStamp" /> is <see langword="null" />.</exception>
            /// <exception cref="ArgumentException"><paramref name="reference" /> is wrong.</exception>
            /// <returns></returns>
            public override XmcStaticDataItem CreateItem(uint reference, DateTime timeStamp, float value, XmcDataFlags flags, SeverityLevel severity, float? speed)
            {
                XmcVectorDataItem result;
                // Conversion runs outside the lock. A null result, from NaN or an infinity, is
                // still parked or combined like any other part.
                var innerValue = GetValue(value);

                lock (_creationLock)
                {
                    // The first part of a pair is parked and null is returned. The second builds
                    // the item using its own timestamp, flags and speed and the higher severity of
                    // the two. If either value is null, the item carries a null value.
                    if (reference == _amplitudeReference)
                    {
                        if (_phase == null)
                        {
                            // An amplitude arriving again before any phase simply replaces the
                            // parked one.
                            _amplitude = new PartialScalar(innerValue, severity);
                            result = null;
                        }
                        else
                        {
                            if (innerValue != null && _phase.Value != null)
                            {
                                result = new XmcVectorDataItem(_entity, timeStamp, new LantariaPolarValue(innerValue.Value, _phase.Value.Value), flags, speed) { SeverityLevel = GetSeverityLevel(Max(severity, _phase.Severity)) };
                            }
                            else
                            {
                                result = new XmcVectorDataItem(_entity, timeStamp, null, flags, speed) { SeverityLevel = GetSeverityLevel(Max(severity, _phase.Severity)) };
                            }
                            // Clearing the parked phase lets the next packet start a fresh pair
                            // instead of combining with this packet's phase.
                            _phase = null;
                        }
                    }
                    else if (reference == _phaseReference)
                    {
                        // Mirror of the amplitude branch with the roles swapped; the polar value
                        // is still built as amplitude first, then phase.
                        if (_amplitude == null)
                        {
                            _phase = new PartialScalar(innerValue, severity);
                            result = null;
                        }
                        else
                        {
                            if (innerValue != null && _amplitude.Value != null)
                            {
                                result = new XmcVectorDataItem(_entity, timeStamp, new LantariaPolarValue(_amplitude.Value.Value, innerValue.Value), flags, speed) { SeverityLevel = GetSeverityLevel(Max(severity, _amplitude.Severity)) };
                            }
                            else
                            {
                                result = new XmcVectorDataItem(_entity, timeStamp, null, flags, speed) { SeverityLevel = GetSeverityLevel(Max(severity, _amplitude.Severity)) };
                            }
                            _amplitude = null;
                        }
                    }
                    else
                    {
                        // A reference outside this entity's pair throws, and nothing is parked or
                        // cleared.
                        throw new ArgumentException("Wrong reference", nameof(reference));
                    }
                }

                return result;
            }

            #endregion Public Methods
        }

        /// <summary>
        /// Frequency line entity builder
        /// </summary>
        private class FrequencyLineEntityBuilder : EntityBuilderBase
        {
            private readonly XmcMachineFrequencyLineDataEntity _entity;
            private readonly uint _amplitudeReference;
            private readonly uint _frequencyReference;
            /// <summary>
            /// Same parking scheme as the vector builder: at most one part is set after a call, and
            /// completion clears it.
            /// </summary>
            private PartialScalar _amplitude;
            private PartialScalar _frequency;

            /// <summary>
            /// Initializes a new instance of the <see cref="FrequencyLineEntityBuilder" /> class.
            /// </summary>
            /// <param name="entity">The entity.</param>
            /// <param name="references">The references.</param>
            /// <exception cref="ArgumentNullException">
            /// <paramref name="references" /> is <see langword="null" />.
            /// or
            /// <paramref name="entity" /> is <see langword="null" />.
            /// </exception>
            /// <exception cref="ArgumentException"><paramref name="references" /> does not contain the expected number of references.</exception>
            public FrequencyLineEntityBuilder(XmcMachineFrequencyLineDataEntity entity, uint[] references) : base(entity)
            {
                if (references == null)
                {
                    throw new ArgumentNullException(nameof(references));
                }

                // references[0] is taken as the amplitude and references[1] as the frequency.
                if (references.Length != 2)
                {
                    throw new ArgumentException("Unexpected count of references.", nameof(references));
                }

                _entity = entity ?? throw new ArgumentNullException(nameof(entity));
                _amplitudeReference = references[0];
                _frequencyReference = references[1];
            }

            /// <summary>
            /// Pairs amplitude and frequency the way the vector builder pairs amplitude and phase.
            /// The item takes the later part's timestamp, flags and speed and the higher of the two
            /// severities.
            /// </summary>
            public override XmcStaticDataItem CreateItem(uint reference, DateTime timeStamp, float value, XmcDataFlags flags, SeverityLevel severity, float? speed)
            {
                XmcStaticDataItem result;
                var innerValue = GetValue(value);


                if (reference == _amplitudeReference)
                {
                    if (_frequency == null)
                    {
                        _amplitude = new PartialScalar(innerValue, severity);
                        result = null;
                    }
                    else
                    {
                        // Both values must be non-null to build a LantariaFrequencyLineValue,
                        // amplitude first; otherwise the item is still emitted, with a null value.
                        if (innerValue != null && _frequency.Value != null)
                        {
                            result = new XmcFrequencyLineDataItem(_entity, timeStamp, new LantariaFrequencyLineValue(innerValue.Value, _frequency.Value.Value), flags, speed) { SeverityLevel = GetSeverityLevel(Max(severity, _frequency.Severity)) };
                        }
                        else
                        {
                            result = new XmcFrequencyLineDataItem(_entity, timeStamp, null, flags, speed) { SeverityLevel = GetSeverityLevel(Max(severity, _frequency.Severity)) };
                        }

                        _frequency = null;
                    }
                }
                else if (reference == _frequencyReference)
                {
                    // Mirror of the amplitude branch; the value is still ordered amplitude, then
                    // frequency.
                    if (_amplitude == null)
                    {
                        _frequency = new PartialScalar(innerValue, severity);
                        result = null;
                    }
                    else
                    {
                        if (innerValue != null && _amplitude.Value != null)
                        {
                            result = new XmcFrequencyLineDataItem(_entity, timeStamp, new LantariaFrequencyLineValue(_amplitude.Value.Value, innerValue.Value), flags, speed) { SeverityLevel = GetSeverityLevel(Max(severity, _amplitude.Severity)) };
                        }
                        else
                        {
                            result = new XmcFrequencyLineDataItem(_entity, timeStamp, null, flags, speed) { SeverityLevel = GetSeverityLevel(Max(severity, _amplitude.Severity)) };
                        }

                        _amplitude = null;
                    }
                }
                else
                {
                    // A reference outside this entity's pair throws, leaving the parked parts
                    // unchanged.
                    throw new ArgumentException("Wrong reference", nameof(reference));
                }

                return result;
            }
        }

        /// <summary>
        /// Phasor entity builder
        /// </summary>
        private class PhasorEntityBuilder : EntityBuilderBase
        {
            private readonly XmcMachinePhasorDataEntity _entity;
            private readonly uint _amplitudeReference;
            private readonly uint _phaseReference;
            private readonly uint _frequencyReference;
            /// <summary>
            /// Three parked parts. An item is built only when the arriving part finds the other two
            /// parked, and then both are cleared.
            /// </summary>
            private PartialScalar _amplitude;
            private PartialScalar _phase;
            private PartialScalar _frequency;

            /// <summary>
            /// Initializes a new instance of the <see cref="PhasorEntityBuilder" /> class.
            /// </summary>
            /// <param name="entity">The entity.</param>
            /// <param name="references">The references.</param>
            /// <exception cref="ArgumentNullException">
            /// <paramref name="references" /> is <see langword="null" />.
            /// or
            /// <paramref name="entity" /> is <see langword="null" />.
            /// </exception>
            /// <exception cref="ArgumentException"><paramref name="references" /> does not contain the expected number of references.</exception>
            public PhasorEntityBuilder(XmcMachinePhasorDataEntity entity, uint[] references) : base(entity)
            {
                if (references == null)
                {
                    throw new ArgumentNullException(nameof(references));
                }

                // Expects the references in the order amplitude, phase, frequency.
                if (references.Length != 3)
                {
                    throw new ArgumentException("Unexpected count of references", nameof(references));
                }

                _entity = entity ?? throw new ArgumentNullException(nameof(entity));
                _amplitudeReference = references[0];
                _phaseReference = references[1];
                _frequencyReference = references[2];
            }

            /// <summary>
            /// Example: amplitude is parked, then phase is parked, then frequency arrives and finds
            /// both, so an item with the highest of the three severities is returned and both
            /// parked parts are cleared.
            /// </summary>
            public override XmcStaticDataItem CreateItem(uint reference, DateTime timeStamp, float value, XmcDataFlags flags, SeverityLevel severity, float? speed)
            {
                XmcStaticDataItem result;
                var innerValue = GetValue(value);

                if (reference == _amplitudeReference)
                {
                    // If either other part is missing, this amplitude is parked, replacing any
                    // earlier amplitude, and nothing is returned yet.
                    if (_phase == null || _frequency == null)
                    {
                        _amplitude = new PartialScalar(innerValue, severity);
                        result = null;
                    }
                    else
                    {
                        // Any null among the three values makes the item value null, while the
                        // severity still combines all three.
                        if (innerValue != null && _phase.Value != null && _frequency.Value != null)
                        {
                            result = new XmcPhasorDataItem(_entity, timeStamp, new LantariaPhasorValue(innerValue.Value, _phase.Value.Value, _frequency.Value.Value), flags, speed) { SeverityLevel = GetSeverityLevel(Max(severity, _phase.Severity, _frequency.Severity)) };
                        }
                        else
                        {
                            result = new XmcPhasorDataItem(_entity, timeStamp, null, flags, speed) { SeverityLevel = GetSeverityLevel(Max(severity, _phase.Severity, _frequency.Severity)) };
                        }

                        // A completing part can only arrive when its own field is empty, so after
                        // this call no part is parked.
                        _phase = null;
                        _frequency = null;
                    }
                }
                else if (reference == _phaseReference)
                {
                    if (_amplitude == null || _frequency == null)
                    {
                        _phase = new PartialScalar(innerValue, severity);
                        result = null;
                    }
                    else
                    {
                        if (innerValue != null && _amplitude.Value != null && _frequency.Value != null)
                        {
                            result = new XmcPhasorDataItem(_entity, timeStamp, new LantariaPhasorValue(_amplitude.Value.Value, innerValue.Value, _frequency.Value.Value), flags, speed) { SeverityLevel = GetSeverityLevel(Max(severity, _amplitude.Severity, _frequency.Severity)) };
                        }
                        else
                        {
                            result = new XmcPhasorDataItem(_entity, timeStamp, null, flags, speed) { SeverityLevel = GetSeverityLevel(Max(severity, _amplitude.Severity, _frequency.Severity)) };
                        }

                        _amplitude = null;
                        _frequency = null;
                    }
                }
                else if (reference == _frequencyReference)
                {
                    // Frequency follows the same rule: it is parked unless amplitude and phase are
                    // both waiting.
                    if (_amplitude == null || _phase == null)
                    {
                        _frequency = new PartialScalar(innerValue, severity);
                        result = null;
                    }
                    else
                    {
                        if (innerValue != null && _amplitude.Value != null && _phase.Value != null)
                        {
                            result = new XmcPhasorDataItem(_entity, timeStamp, new LantariaPhasorValue(_amplitude.Value.Value, _phase.Value.Value, innerValue.Value), flags, speed) { SeverityLevel = GetSeverityLevel(Max(severity, _amplitude.Severity, _phase.Severity)) };
                        }
                        else
                        {
                            result = new XmcPhasorDataItem(_entity, timeStamp, null, flags, speed) { SeverityLevel = GetSeverityLevel(Max(severity, _amplitude.Severity, _phase.Severity)) };
                        }

                        _amplitude = null;
                        _phase = null;
                    }
                }
                else
                {
                    // A reference that is none of the three throws, leaving the parked parts as
                    // they were.
                    throw new ArgumentException("Wrong reference", nameof(reference));
                }

                return result;
            }
        }

        #endregion Other
    }
}
