/*
 * Turns binary spectrum packets from a device into spectrum data items. The constructor indexes
 * the device's active spectrum entities by their first device reference. Initialize must then run
 * once with the packet description: it finds where each named field sits, as a section and a byte
 * offset, and stores those locations in a map keyed by name. CreateItem uses that map to read the
 * sensor ID and pick the matching entity, copy the magnitude and phase float arrays, and read the
 * sampling, speed, DC, CMV, delta-time and flag fields. It then converts the packet timestamp to
 * server time and builds the item, while GetItemTimestamp reads only the timestamp from the same
 * map.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Dms.Driver;

internal class SpectrumDataParser : DataParser, IXnpDynamicDataParser
{
    /// <summary>
    /// Field names looked up in the packet description; each one must be present there, or
    /// Initialize fails with a FormatException.
    /// </summary>
    private const string MAGNITUDE = "Magnitude";
    private const string PHASE = "Phase";
    private const string REFERENCE = "Reference";
    private const string TIMESTAMP_S = "TimestampS";
    private const string TIMESTAMP_NS = "TimestampNs";
    private const string START_SAMPLING_FREQUENCY = "StartSamplingFrequency";
    private const string END_SAMPLING_FREQUENCY = "EndSamplingFrequency";
    private const string START_SPEED = "StartSpeed";
    private const string END_SPEED = "EndSpeed";
    private const string POINTS_PER_REV = "PointsPerRev";
    private const string START_DC = "StartDc";
    private const string END_DC = "EndDc";
    private const string START_CMV = "StartCmv";
    private const string END_CMV = "EndCmv";
    private const string START_DELTA_TIME = "StartDeltaTime";
    private const string END_DELTA_TIME = "EndDeltaTime";
    private const string FFT_SIZE = "FftSize";
    private const string FLAGS = "Flags";

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(SpectrumDataParser));

    /// <summary>
    /// Set only after every lookup in Initialize has succeeded, so a failed Initialize leaves the
    /// parser unusable for CreateItem and GetItemTimestamp.
    /// </summary>
    private bool _initialized;
    private readonly IDevice _device;
    private ArrayElement _magnitudeElement;
    private ArrayElement _phaseElement;
    /// <summary>
    /// Maps a field name to the section and byte offset of that field, built once in Initialize and
    /// only read afterwards.
    /// </summary>
    private Dictionary<string, ValueElement> _configurationMapping;
    private XnpDataTimestampSetter _dataTimestampSetter;

    /// <summary>
    /// Keyed by the sensor ID that packets carry in their Reference field; the value pairs the
    /// entity with a number that CreateItem adds to every amplitude.
    /// </summary>
    public Dictionary<uint, (IDynamicDataEntity, float factor)>
        EntityReferences { get; } = new();

    public SpectrumDataParser(IDevice device, int configId) : base(configId)
    {
        _device = device;
        // Only active entities are indexed, and full-spectrum entities are left out, so packets
        // for them fail the sensor lookup in CreateItem.
        foreach (var entity in device.GetEntities<IDmsSpectrumDataEntity>()
                                     .Values.Where(e => e.IsActive && e is not IDmsFullSpectrumDataEntity))
        {
            // Dictionary.Add throws ArgumentException if two entities share the same first device
            // reference.
            EntityReferences.Add(global::ch.AlraBex.Lantaria.Configuration.Dms.DeviceReference.GetReferenceOnDevice(entity)[0],
                                 (entity, DataParser.GetAmplitudeConversionOffset(entity)));
        }
    }

    public void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter)
    {
        // The base call must come first because the lookups below go through Parser, which it
        // prepares from the description.
        base.Initialize(packetDescription);
        try
        {
            _magnitudeElement = Parser.GetDataBlockArrayElement(MAGNITUDE);
            _phaseElement = Parser.GetDataBlockArrayElement(PHASE);
            _dataTimestampSetter = dataTimestampSetter;
            // The collection initializer calls Add, so if an array's OffsetRef or SizeRef equals
            // another key the initializer throws, and the catch below turns that into a
            // FormatException.
            _configurationMapping = new Dictionary<string, ValueElement>
            {
                {_magnitudeElement.OffsetRef, Parser.GetDataBlockValueElement(_magnitudeElement.OffsetRef)},
                {_magnitudeElement.SizeRef, Parser.GetDataBlockValueElement(_magnitudeElement.SizeRef)},
                {_phaseElement.OffsetRef, Parser.GetDataBlockValueElement(_phaseElement.OffsetRef)},
                {_phaseElement.SizeRef, Parser.GetDataBlockValueElement(_phaseElement.SizeRef)},
                {REFERENCE, Parser.GetDataBlockValueElement(REFERENCE)},
                {TIMESTAMP_S, Parser.GetDataBlockValueElement(TIMESTAMP_S)},
                {TIMESTAMP_NS, Parser.GetDataBlockValueElement(TIMESTAMP_NS)},
                {START_SAMPLING_FREQUENCY, Parser.GetDataBlockValueElement(START_SAMPLING_FREQUENCY)},
                {END_SAMPLING_FREQUENCY, Parser.GetDataBlockValueElement(END_SAMPLING_FREQUENCY)},
                {START_SPEED, Parser.GetDataBlockValueElement(START_SPEED)},
                {END_SPEED, Parser.GetDataBlockValueElement(END_SPEED)},
                {POINTS_PER_REV, Parser.GetDataBlockValueElement(POINTS_PER_REV)},
                {START_DC, Parser.GetDataBlockValueElement(START_DC)},
                {END_DC, Parser.GetDataBlockValueElement(END_DC)},
                {START_CMV, Parser.GetDataBlockValueElement(START_CMV)},
                {END_CMV, Parser.GetDataBlockValueElement(END_CMV)},
                {START_DELTA_TIME, Parser.GetDataBlockValueElement(START_DELTA_TIME)},
                {END_DELTA_TIME, Parser.GetDataBlockValueElement(END_DELTA_TIME)},
                {FFT_SIZE, Parser.GetDataBlockValueElement(FFT_SIZE)},
                {FLAGS, Parser.GetDataBlockValueElement(FLAGS)}
            };
        }
        catch (Exception e) when (!ExceptionHelper.IsUnwrappable(e))
        {
            // Lookup failures are reported as a format problem of the packet description, with the
            // original exception kept as the inner exception.
            throw new FormatException("Failed to parse spectrum data packet.", e);
        }

        this._initialized = true;
    }

    public XnpDateTime GetItemTimestamp(XnpSectionCollection sectionCollection)
    {
        this.CheckInitialization();
        // Reads only the timestamp, without checking the data configuration ID the way CreateItem
        // does.
        return this.GetTimestamp(sectionCollection);
    }

    public ILantariaDynamicDataItem CreateItem(XnpSectionCollection sectionCollection,
                                          TimeSpan deviceToServerConversionOffset)
    {
        this.CheckInitialization();
        // Rejects packets built for a different configuration before any field offsets from this
        // description are applied to them.
        this.CheckDataConfigId(sectionCollection);
        var referenceElement = this._configurationMapping[REFERENCE];
        // The sensor ID is a 32-bit unsigned value read in machine byte order at the Reference
        // field's offset.
        var sensorId = BitConverter.ToUInt32(sectionCollection[referenceElement.Section].Data,
                                             referenceElement.DataSizeOffset);

        // A packet whose sensor ID is not indexed (inactive, full-spectrum or unknown entity) is
        // rejected instead of producing an item.
        if (!this.EntityReferences.ContainsKey(sensorId))
        {
            throw new ArgumentException("Sensor ID not found in EntityReferences", nameof(sectionCollection));
        }

        var (entity, amplitudeConversionOffset) = this.EntityReferences[sensorId];
        // The point count comes from the phase array's size field and is used for both the
        // magnitude and the phase array.
        var sizeElement = this._configurationMapping[this._phaseElement.SizeRef];
        var nbPoints = BitConverter.ToUInt32(sectionCollection[sizeElement.Section].Data,
                                             sizeElement.DataSizeOffset);
        var phaseElement = this._configurationMapping[this._phaseElement.OffsetRef];
        var phaseOffset = BitConverter.ToUInt32(sectionCollection[phaseElement.Section].Data,
                                                phaseElement.DataSizeOffset);

        var amplitudeElement = this._configurationMapping[this._magnitudeElement.OffsetRef];
        var amplitudeOffset = BitConverter.ToUInt32(sectionCollection[amplitudeElement.Section].Data,
                                                    amplitudeElement.DataSizeOffset);
        // Convert to byte index
        phaseOffset *= 4;
        // Offsets arrive in 4-byte words; for example, a word offset of 10 becomes byte index 40.
        amplitudeOffset *= 4;

        // With zero points the item gets an empty array and no bounds checks or copying take
        // place.
        var data = new LantariaPolarValue[nbPoints];
        if (nbPoints > 0)
        {
            // Copy data array using unsafe code
            var amplitudeData = sectionCollection[amplitudeElement.Section].Data;
            // Requires the phase block to end exactly at the end of the buffer: with 100 points,
            // the phase offset must be 400 bytes before the end.
            if (amplitudeData.Length - phaseOffset != (long)nbPoints * 4)
            {
                throw new ArgumentException(
                    "Source byte array is too small with respect to given start index and number of points, " +
                    $"amplitudes only:{amplitudeData.Length - phaseOffset} expected:{(long)nbPoints * 4}", nameof(sectionCollection));
            }

            // Checks that the magnitude block fits in the same buffer; the arithmetic is done in
            // long so that large counts do not wrap.
            if (amplitudeOffset + (long)nbPoints * 4 > amplitudeData.Length)
            {
                throw new ArgumentException(
                    "Source byte array is too small with respect to given amplitude start index and number of points, " +
                    $"available:{amplitudeData.Length - amplitudeOffset} expected:{(long)nbPoints * 4}", nameof(sectionCollection));
            }

            unsafe
            {
                // Both pointers point into the amplitude section's buffer, so phase values are
                // taken from that section; fixed pins the array while the raw pointers are in use.
                fixed (byte* amplitudeArray = &amplitudeData[amplitudeOffset],
                       phaseArray = &amplitudeData[phaseOffset])
                {
                    var amplitude = (float*)amplitudeArray;
                    var phase = (float*)phaseArray;
                    for (var i = 0; i < nbPoints; ++i)
                    {
                        // Each magnitude is shifted by the entity's conversion value; for example,
                        // 2.5 with a value of -0.5 becomes 2.0.
                        data[i].Amplitude = *amplitude + amplitudeConversionOffset;
                        data[i].Phase = *phase;
                        ++amplitude;
                        ++phase;
                    }
                }
            }
        }

        var startSamplingFrequency =
            this._configurationMapping[START_SAMPLING_FREQUENCY].GetValue(sectionCollection, BitConverter.ToSingle);
        var endSamplingFrequency =
            this._configurationMapping[END_SAMPLING_FREQUENCY].GetValue(sectionCollection, BitConverter.ToSingle);
        // Speed is used only when the entity has a speed reference and both sampling frequencies
        // are non-negative, so the value -1 turns it off.
        var speedIsPermitted = entity.SpeedReference != null &&
                               startSamplingFrequency >= 0 && endSamplingFrequency >= 0;
        // The unsigned value is cast to int; in an unchecked context 0xFFFFFFFF becomes -1.
        var pointsPerRev =
            this._configurationMapping[POINTS_PER_REV].GetValue(sectionCollection,
                                                                              (b, i) =>
                                                                                  (int)BitConverter.ToUInt32(b, i));
        var fftSize =
            this._configurationMapping[FFT_SIZE].GetValue(sectionCollection, BitConverter.ToInt32);
        var startSpeed =
            this._configurationMapping[START_SPEED].GetValue(sectionCollection, BitConverter.ToSingle);
        var endSpeed = this._configurationMapping[END_SPEED].GetValue(sectionCollection, BitConverter.ToSingle);
        var startDc = this._configurationMapping[START_DC].GetValue(sectionCollection, BitConverter.ToSingle);
        var endDc = this._configurationMapping[END_DC].GetValue(sectionCollection, BitConverter.ToSingle);
        var startCmv = this._configurationMapping[START_CMV].GetValue(sectionCollection, BitConverter.ToSingle);
        var endCmv = this._configurationMapping[END_CMV].GetValue(sectionCollection, BitConverter.ToSingle);
        // Delta times are converted through ConvertDeltaTime, which clamps values outside the
        // TimeSpan range.
        var startDeltaTime =
            this._configurationMapping[START_DELTA_TIME].GetValue(sectionCollection, ConvertDeltaTime);
        var endDeltaTime = this._configurationMapping[END_DELTA_TIME].GetValue(sectionCollection, ConvertDeltaTime);
        var status = this._configurationMapping[FLAGS]
            .GetValue(sectionCollection, (b, i) => (DmsDataFlags)BitConverter.ToUInt32(b, i));

        // -1 is accepted without a warning; any other negative frequency is logged together with
        // the packet flags, but the item is still built.
        if (!startSamplingFrequency.Equals(-1) && startSamplingFrequency < 0)
        {
            _logger.Warning(
                $"{_device.Name} received spectrum data with invalid Start sampling frequency {startSamplingFrequency}. " +
                $"Flags={status:G}");
        }

        if (!endSamplingFrequency.Equals(-1) && endSamplingFrequency < 0)
        {
            _logger.Warning(
                $"{_device.Name} received spectrum data with invalid End sampling frequency {endSamplingFrequency}. " +
                $"Flags={status:G}");
        }

        var packetTimestamp = this.GetTimestamp(sectionCollection);
        // The device timestamp is mapped to server time using the offset passed in by the caller.
        var dateTime = this._dataTimestampSetter.GetTimestamp(packetTimestamp.Time, deviceToServerConversionOffset);
        _logger.Trace($"{_device.Name} received spectrum data. " +
                      $"Device Timestamp = {packetTimestamp.Time}. " +
                      $"Server timestamp = {dateTime}.");

        // The entity was indexed as IDmsSpectrumDataEntity in the constructor, so the cast matches
        // how it was stored.
        return new DmsSpectrumDataItem((IDmsSpectrumDataEntity)entity,
                                        dateTime,
                                        data,
                                        pointsPerRev,
                                        DmsSamplingSettings.GetSamplingSettings(fftSize,
                                                                                startSpeed),
                                        speedIsPermitted,
                                        startSamplingFrequency,
                                        endSamplingFrequency,
                                        startDeltaTime,
                                        endDeltaTime,
                                        startSpeed,
                                        endSpeed,
                                        startDc,
                                        endDc,
                                        startCmv,
                                        endCmv,
                                        status,
                                        fftSize);
    }

    /// <summary>
    /// Reads a float number of seconds; values beyond the TimeSpan range are logged as errors and
    /// clamped to TimeSpan.MaxValue or TimeSpan.MinValue instead of throwing.
    /// </summary>
    private TimeSpan ConvertDeltaTime(byte[] array, int index)
    {
        var deltaTimeInSeconds = BitConverter.ToSingle(array, index);
        if (deltaTimeInSeconds > TimeSpan.MaxValue.TotalSeconds)
        {
            _logger.Error(
                "{0} received spectrum data with invalid deltaTime: above TimeSpan.MaxValue. Received value = {1}",
                this._device.Name, deltaTimeInSeconds);
            return TimeSpan.MaxValue;
        }

        if (deltaTimeInSeconds < TimeSpan.MinValue.TotalSeconds)
        {
            _logger.Error(
                "{0} received spectrum data with invalid deltaTime: under TimeSpan.MinValue. Received value = {1}",
                this._device.Name, deltaTimeInSeconds);
            return TimeSpan.MinValue;
        }

        // The float is widened to double before conversion.
        return ((double)deltaTimeInSeconds).FromSecondsWithMaximumPrecision();
    }

    /// <summary>
    /// Guards the public entry points, because _configurationMapping and the array elements stay
    /// null until Initialize succeeds.
    /// </summary>
    private void CheckInitialization()
    {
        if (!this._initialized)
        {
            throw new ApplicationException(
                $"{nameof(SpectrumDataParser)} not initialized! Must call method {nameof(this.Initialize)} before calling {nameof(this.CreateItem)}");
        }
    }

    /// <summary>
    /// Combines two unsigned 32-bit fields, whole seconds and nanoseconds, into one device
    /// timestamp; callers check initialization first.
    /// </summary>
    private XnpDateTime GetTimestamp(XnpSectionCollection sectionCollection)
    {
        var referenceElement = this._configurationMapping[TIMESTAMP_S];
        var timestampS = BitConverter.ToUInt32(sectionCollection[referenceElement.Section].Data,
                                               referenceElement.DataSizeOffset);
        var referenceElement2 = this._configurationMapping[TIMESTAMP_NS];
        var timestampNs = BitConverter.ToUInt32(sectionCollection[referenceElement2.Section].Data,
                                                referenceElement2.DataSizeOffset);
        return new XnpDateTime(timestampS, timestampNs);
    }
}
