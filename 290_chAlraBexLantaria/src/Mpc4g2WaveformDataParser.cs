/*
 * Turns XNP waveform packets from an Mpc4g2 device into waveform data items. The constructor maps
 * each entity's on-device reference to the entity and a float amplitude value. Initialize must
 * then run with the packet description to resolve the data-block elements that locate each field,
 * and only after that do GetItemTimestamp and CreateItem work. CreateItem reads the channel
 * reference to pick the entity. It then reads speeds, frequencies, DC and CMV values, delta times,
 * flags and two timestamps through small getters, shifts both timestamps to server time and builds
 * the item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Data.Mpc4g2;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

internal partial class Mpc4g2WaveformDataParser : ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.Mpc4g2ConfigIdValidator, IXnpDynamicDataParser
{
    /// <summary>
    /// Set only at the end of a successful Initialize. While it is false, CheckInitialization makes
    /// the item methods throw, including after a failed Initialize.
    /// </summary>
    private bool _initialized;
    private readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(57271));

    private const string REFERENCE = "Reference";
    private const string TIMESTAMP_S = "TimestampS";
    private const string TIMESTAMP_NS = "TimestampNs";
    private const string START_DELTA_TIME = "StartDeltaTime";
    private const string START_SAMPLING_FREQUENCY = "StartSamplingFrequency";
    private const string START_SPEED = "StartSpeed";
    private const string START_DC = "StartDc";
    private const string START_CMV = "StartCmv";
    private const string END_DELTA_TIME = "EndDeltaTime";
    private const string END_SAMPLING_FREQUENCY = "EndSamplingFrequency";
    private const string END_SPEED = "EndSpeed";
    private const string END_DC = "EndDc";
    private const string END_CMV = "EndCmv";
    private const string FLAGS = "Flags";
    private const string POINTS_PER_REV = "PointsPerRev";
    private const string TACHO_TIMESTAMP_S = "TachoTimestampS";
    private const string TACHO_TIMESTAMP_NS = "TachoTimestampNs";
    private const string WAVEFORM = "Waveform";

    private readonly IDevice _device;
    private ArrayElement _waveformElement;
    /// <summary>
    /// Maps a field key to the data-block element that gives the field's section and byte offset.
    /// It is filled in Initialize and read by every getter, so a key missing here throws
    /// KeyNotFoundException at lookup.
    /// </summary>
    private Dictionary<string, ValueElement> _configurationMapping;
    /// <summary>
    /// Converts device timestamps to server times in CreateItem; supplied by Initialize.
    /// </summary>
    private XnpDataTimestampSetter _dataTimestampSetter;

    /// <summary>
    /// Key: Entity reference from the device (<see cref="Mpc4g2DeviceReference.GetReferenceOnDevice"/>)
    /// Value: (<see cref="IMpc4g2WaveformDataEntity"/>, amplitude offset)
    /// </summary>
    public Dictionary<uint, (IDynamicDataEntity, float factor)> EntityReferences { get; } = [];

    public Mpc4g2WaveformDataParser(Mpc4g2Device device, IEnumerable<IMpc4g2WaveformDataEntity> entities, int configId) : base(configId)
    {
        _device = device;

        // Only the first reference returned for each entity becomes its key. Add throws
        // ArgumentException when two entities share that reference, so each entity must map to a
        // distinct device reference.
        foreach (IMpc4g2WaveformDataEntity entity in entities)
        {
            EntityReferences.Add(
                Mpc4g2DeviceReference.GetReferenceOnDevice(entity)[0],
                (entity, GetAmplitudeConversionOffset(entity))
            );
        }
    }

    public void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter)
    {
        // The base initialization runs before Parser is read below.
        base.Initialize(packetDescription);

        _dataTimestampSetter = dataTimestampSetter;

        try
        {
            GenericDataParser parser = Parser;
            // The waveform array element supplies the names of its own offset and size fields,
            // which become two of the mapping keys.
            _waveformElement = parser.GetDataBlockArrayElement(StringTable.Get(57330));
            // Indexer-style initializers overwrite a repeated key instead of throwing. If the
            // array's offset or size name equals a listed key, one entry remains, holding the
            // element looked up for that same name.
            _configurationMapping = new Dictionary<string, ValueElement>
            {
                [_waveformElement.OffsetRef] = parser.GetDataBlockValueElement(_waveformElement.OffsetRef),
                [_waveformElement.SizeRef] = parser.GetDataBlockValueElement(_waveformElement.SizeRef),
                [StringTable.Get(57294)] =
                    parser.GetDataBlockValueElement(StringTable.Get(57294)),
                [StringTable.Get(57296)] =
                    parser.GetDataBlockValueElement(StringTable.Get(57296)),
                [StringTable.Get(57307)] =
                    parser.GetDataBlockValueElement(StringTable.Get(57307)),
                [StringTable.Get(55343)] =
                    parser.GetDataBlockValueElement(StringTable.Get(55343)),
                [StringTable.Get(55302)] =
                    parser.GetDataBlockValueElement(StringTable.Get(55302)),
                [StringTable.Get(55315)] =
                    parser.GetDataBlockValueElement(StringTable.Get(55315)),
                [StringTable.Get(55398)] =
                    parser.GetDataBlockValueElement(StringTable.Get(55398)),
                [StringTable.Get(55407)] =
                    parser.GetDataBlockValueElement(StringTable.Get(55407)),
                [StringTable.Get(55420)] =
                    parser.GetDataBlockValueElement(StringTable.Get(55420)),
                [StringTable.Get(55364)] =
                    parser.GetDataBlockValueElement(StringTable.Get(55364)),
                [StringTable.Get(55362)] =
                    parser.GetDataBlockValueElement(StringTable.Get(55362)),
                [StringTable.Get(55371)] =
                    parser.GetDataBlockValueElement(StringTable.Get(55371)),
                [StringTable.Get(55378)] =
                    parser.GetDataBlockValueElement(StringTable.Get(55378)),
                [StringTable.Get(55384)] =
                    parser.GetDataBlockValueElement(StringTable.Get(55384)),
                [StringTable.Get(55471)] =
                    parser.GetDataBlockValueElement(StringTable.Get(55471)),
                [StringTable.Get(55484)] =
                    parser.GetDataBlockValueElement(StringTable.Get(55484)),
                [StringTable.Get(55436)] =
                    parser.GetDataBlockValueElement(StringTable.Get(55436))
            };
        }
        catch (Exception ex)
        {
            // Exceptions the helper marks as unwrappable are rethrown unchanged with their stack.
            // Any other failure during the lookups becomes a FormatException that wraps the cause.
            if (ExceptionHelper.IsUnwrappable(ex))
            {
                throw;
            }

            throw new FormatException(StringTable.Get(55453), ex);
        }

        // Reached only when every lookup above succeeded.
        _initialized = true;
    }

    /// <inheritdoc />
    public XnpDateTime GetItemTimestamp(XnpSectionCollection sectionCollection)
    {
        // Unlike CreateItem, this path reads the timestamp without checking the data configuration
        // id.
        CheckInitialization();

        return GetTimestamp(sectionCollection);
    }

    /// <inheritdoc />
    public ILantariaDynamicDataItem CreateItem(
        XnpSectionCollection sectionCollection,
        TimeSpan deviceToServerConversionOffset
    )
    {
        CheckInitialization();
        // Validates the packet's configuration id through the base validator before any field is
        // read.
        CheckDataConfigId(sectionCollection);

        ValueElement channelReferenceElement = _configurationMapping[StringTable.Get(55498)];
        // BitConverter reads the four-byte reference at the element's offset within its section,
        // in the platform's byte order.
        uint rawReference = BitConverter.ToUInt32(
            sectionCollection[channelReferenceElement.Section].Data,
            channelReferenceElement.DataSizeOffset
        );
        // A reference with no registered entity is rejected with an ArgumentException rather than
        // producing an item for an unknown channel.
        if (!EntityReferences.ContainsKey(rawReference))
        {
            throw new ArgumentException(StringTable.Get(55516), StringTable.Get(55569));
        }

        (IDynamicDataEntity entity, float amplitudeOffset) = EntityReferences[rawReference];

        float[] data = GetData(sectionCollection, amplitudeOffset);
        float startSpeed = GetStartSpeed(sectionCollection);
        float endSpeed = GetEndSpeed(sectionCollection);
        // Speed counts as available only when the entity has a speed reference and both speeds are
        // non-negative. For example, a start of 1500 and an end of -1 gives false.
        bool hasSpeedReference = entity.SpeedReference is not null && startSpeed >= 0 && endSpeed >= 0;
        int pointCountPerRotation = GetPointCountPerRotation(sectionCollection);
        float startSamplingFrequency = GetStartSamplingFrequency(sectionCollection);
        float endSamplingFrequency = GetEndSamplingFrequency(sectionCollection);
        float startDc = GetStartDc(sectionCollection);
        float endDc = GetEndDc(sectionCollection);
        float startCmv = GetStartCmv(sectionCollection);
        float endCmv = GetEndCmv(sectionCollection);
        TimeSpan startDeltaTime = GetStartDeltaTime(sectionCollection);
        TimeSpan endDeltaTime = GetEndDeltaTime(sectionCollection);
        XnpDateTime tachoTimestamp = GetTachoTimestamp(sectionCollection);
        Mpc4g2DataFlags flags = (Mpc4g2DataFlags) GetFlags(sectionCollection);

        // Exactly -1 passes without a warning, while any other negative start speed is logged with
        // the flags. For example, -1 logs nothing and -2.5 logs a warning, and both clear
        // hasSpeedReference above.
        if (!startSpeed.Equals(-1) && startSpeed < 0)
        {
            _logger.Warning(
                StringTable.Get(55651),
                _device.Name,
                startSpeed,
                flags
            );
        }

        // Same rule for the end speed.
        if (!endSpeed.Equals(-1) && endSpeed < 0)
        {
            _logger.Warning(
                StringTable.Get(55737),
                _device.Name,
                endSpeed,
                flags
            );
        }

        XnpDateTime timestamp = GetTimestamp(sectionCollection);
        // The packet timestamp and the tacho timestamp below are both shifted with the same
        // device-to-server offset. The traces record each raw and converted pair.
        DateTime dataItemTimestamp = _dataTimestampSetter.GetTimestamp(
            timestamp.Time,
            deviceToServerConversionOffset
        );
        _logger.Trace(
            StringTable.Get(55765),
            timestamp.Time,
            dataItemTimestamp
        );

        DateTime tachoItemTimestamp = _dataTimestampSetter.GetTimestamp(
            tachoTimestamp.Time,
            deviceToServerConversionOffset
        );
        _logger.Trace(
                StringTable.Get(55835),
                tachoTimestamp.Time,
                tachoItemTimestamp
            );

        // The cast holds for entries added by the constructor, which only accepts
        // IMpc4g2WaveformDataEntity values. The sampling settings use only the points per rotation
        // and the start sampling frequency.
        return new Mpc4g2WaveformDataItem(
            (IMpc4g2WaveformDataEntity) entity,
            dataItemTimestamp,
            data,
            Mpc4g2SamplingSettings.GetSamplingSettings(pointCountPerRotation, startSamplingFrequency),
            hasSpeedReference,
            startSpeed,
            endSpeed,
            startDeltaTime,
            endDeltaTime,
            startSamplingFrequency,
            endSamplingFrequency,
            startDc,
            endDc,
            startCmv,
            endCmv,
            flags,
            pointCountPerRotation,
            tachoItemTimestamp
        );
    }

    private void CheckInitialization()
    {
        if (!_initialized)
        {
            // Thrown for any item request made before Initialize has completed.
            throw new ApplicationException(StringTable.Get(55992));
        }
    }

    /// <summary>
    /// Seconds and nanoseconds are two separate unsigned 32-bit fields, each located by its own
    /// mapped element, and combined into one XnpDateTime.
    /// </summary>
    private XnpDateTime GetTimestamp(XnpSectionCollection sectionCollection)
    {
        ValueElement tsElement = _configurationMapping[StringTable.Get(59085)];
        uint sec = BitConverter.ToUInt32(sectionCollection[tsElement.Section].Data, tsElement.DataSizeOffset);
        ValueElement tnsElement = _configurationMapping[StringTable.Get(59141)];
        uint nanosec = BitConverter.ToUInt32(sectionCollection[tnsElement.Section].Data, tnsElement.DataSizeOffset);
        return new XnpDateTime(sec, nanosec);
    }

    /// <summary>
    /// Each getter follows one pattern: look up the field's element, take its section's data and
    /// read a value at its offset. A buffer too short for the read makes BitConverter throw.
    /// </summary>
    private float GetStartSpeed(XnpSectionCollection sectionCollection)
    {
        ValueElement element = _configurationMapping[StringTable.Get(58279)];

        return BitConverter.ToSingle(sectionCollection[element.Section].Data, element.DataSizeOffset);
    }

    private float GetEndSpeed(XnpSectionCollection sectionCollection)
    {
        ValueElement element = _configurationMapping[StringTable.Get(58282)];

        return BitConverter.ToSingle(sectionCollection[element.Section].Data, element.DataSizeOffset);
    }

    /// <summary>
    /// Read as a signed 32-bit integer, unlike the unsigned reference, timestamps and flags.
    /// </summary>
    private int GetPointCountPerRotation(XnpSectionCollection sectionCollection)
    {
        ValueElement element = _configurationMapping[StringTable.Get(58291)];

        return BitConverter.ToInt32(sectionCollection[element.Section].Data, element.DataSizeOffset);
    }

    /// <summary>
    /// Returned as a raw uint; CreateItem casts it to Mpc4g2DataFlags.
    /// </summary>
    private uint GetFlags(XnpSectionCollection sectionCollection)
    {
        ValueElement element = _configurationMapping[StringTable.Get(58260)];

        return BitConverter.ToUInt32(sectionCollection[element.Section].Data, element.DataSizeOffset);
    }

    private float GetStartSamplingFrequency(XnpSectionCollection sectionCollection)
    {
        ValueElement element = _configurationMapping[StringTable.Get(58352)];

        return BitConverter.ToSingle(sectionCollection[element.Section].Data, element.DataSizeOffset);
    }

    private float GetEndSamplingFrequency(XnpSectionCollection sectionCollection)
    {
        ValueElement element = _configurationMapping[StringTable.Get(58315)];

        return BitConverter.ToSingle(sectionCollection[element.Section].Data, element.DataSizeOffset);
    }

    private float GetStartDc(XnpSectionCollection sectionCollection)
    {
        ValueElement element = _configurationMapping[StringTable.Get(60448)];

        return BitConverter.ToSingle(sectionCollection[element.Section].Data, element.DataSizeOffset);
    }
    private float GetStartCmv(XnpSectionCollection sectionCollection)
    {
        ValueElement element = _configurationMapping[StringTable.Get(60456)];

        return BitConverter.ToSingle(sectionCollection[element.Section].Data, element.DataSizeOffset);
    }

    private float GetEndCmv(XnpSectionCollection sectionCollection)
    {
        ValueElement element = _configurationMapping[StringTable.Get(60465)];

        return BitConverter.ToSingle(sectionCollection[element.Section].Data, element.DataSizeOffset);
    }
    private float GetEndDc(XnpSectionCollection sectionCollection)
    {
        ValueElement element = _configurationMapping[StringTable.Get(60575)];

        return BitConverter.ToSingle(sectionCollection[element.Section].Data, element.DataSizeOffset);
    }

    private TimeSpan GetStartDeltaTime(XnpSectionCollection sectionCollection)
    {
        ValueElement element = _configurationMapping[StringTable.Get(60645)];

        // The delta is stored as a single-precision number of seconds.
        float startDeltaTime = BitConverter.ToSingle(
            sectionCollection[element.Section].Data,
            element.DataSizeOffset
        );

        // An infinite start delta is mapped to zero because it cannot be turned into a TimeSpan.
        // NaN is not caught here. The end delta has the same guard.
        if(float.IsInfinity(startDeltaTime))
        {
            return TimeSpan.Zero;
        }

        return TimeSpanExtension.FromSecondsWithMaximumPrecision(startDeltaTime);
    }

    private TimeSpan GetEndDeltaTime(XnpSectionCollection sectionCollection)
    {
        ValueElement element = _configurationMapping[StringTable.Get(60660)];

        // Read as single-precision seconds, like the start delta.
        float endDeltaTime = BitConverter.ToSingle(sectionCollection[element.Section].Data, element.DataSizeOffset);

        // An infinite end delta is mapped to zero, as the start delta is.
        if(float.IsInfinity(endDeltaTime))
        {
            return TimeSpan.Zero;
        }

        return TimeSpanExtension.FromSecondsWithMaximumPrecision(endDeltaTime);
    }

    /// <summary>
    /// Built like GetTimestamp, but from the tacho seconds and nanoseconds fields.
    /// </summary>
    private XnpDateTime GetTachoTimestamp(XnpSectionCollection sectionCollection)
    {
        ValueElement tsElement = _configurationMapping[StringTable.Get(60665)];
        uint sec = BitConverter.ToUInt32(sectionCollection[tsElement.Section].Data, tsElement.DataSizeOffset);
        ValueElement tnsElement = _configurationMapping[StringTable.Get(60617)];
        uint nanosec = BitConverter.ToUInt32(sectionCollection[tnsElement.Section].Data, tnsElement.DataSizeOffset);
        return new XnpDateTime(sec, nanosec);
    }    

}
