using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Auxiliary;
using ch.AlraBex.Lantaria.Vm600.Xmx;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.SerializationForDevice;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.DevicePackets
{
    /// <summary>
    /// Represents a specific implementation of an XMX Data for XMx DSP Custom firmware.
    /// </summary>
    /// <seealso cref="XmxDataPacket" />
    internal partial class XmxWaveformDataPacket : XmxDataParserBase
    {
        /// <inheritdoc/>
        public override string Name => "RawWaveform data";
        /// <summary>
        /// The reference string (ID in xnp firmware)
        /// </summary>
        private const string REFERENCE = "Reference";

        /// <summary>
        /// The timestamp corresponding to the stored waveform sample.
        /// </summary>
        private const string TIMESTAMP_S = "TimestampS";

        /// <summary>
        /// The timestamp corresponding to the stored waveform sample.
        /// </summary>
        private const string TIMESTAMP_NS = "TimestampNs";
        
        /// <summary>
        /// Defines the initial channel delta-time, in [s].
        /// </summary>
        private const string START_DELTA_TIME = "StartDeltaTime";

        /// <summary>
        /// Defines the initial effective sampling frequency [Hz].  
        /// </summary>
        private const string START_SAMPLING_FREQUENCY = "StartSamplingFrequency";

        /// <summary>
        /// Defines the initial measured speed [rpm].  
        /// </summary>
        private const string START_SPEED = "StartSpeed";

        /// <summary>
        /// Defines the initial dc value, in [Unit of actual dynamic configuration].  
        /// </summary>
        private const string START_DC = "StartDc";

        /// <summary>
        /// Defines the initial Cmv value, in [Unit of actual dynamic configuration].
        /// </summary>
        private const string START_CMV = "StartCmv";

        /// <summary>
        /// Defines the final channel delta-time, in [s].
        /// </summary>
        private const string END_DELTA_TIME = "EndDeltaTime";

        /// <summary>
        /// Defines the final effective sampling frequency [Hz].
        /// </summary>
        private const string END_SAMPLING_FREQUENCY = "EndSamplingFrequency";

        /// <summary>
        /// Defines the final measured speed [rpm].  
        /// </summary>
        private const string END_SPEED = "EndSpeed";

        /// <summary>
        /// Defines the final dc value, in [Unit of actual dynamic configuration]
        /// </summary>
        private const string END_DC = "EndDc";

        /// <summary>
        /// Defines the final Cmv value, in [Unit of actual dynamic configuration]
        /// </summary>
        private const string END_CMV = "EndCmv";

        /// <summary>
        /// The additional flags.
        /// </summary>
        private const string FLAGS = "Flags";

        /// <summary>
        /// Number of point per revolution
        /// </summary>
        private const string POINTS_PER_REV = "PointsPerRev";

        /// <summary>
        /// Data block of waveform
        /// </summary>
        private const string WAVEFORM = "Waveform";

        /// <summary>
        /// Array element object for the waveform data element
        /// </summary>
        private ArrayElement _waveformElement;

        /// <summary>
        /// Developer experience:
        /// The bundle is used for all timestamp calculations in the XmxDevicePacketParsingContext
        /// </summary>
        private XnpDataTimestampSetter _dataTimestampSetter;

        /// <summary>
        /// Dictionary used to access the data by the value element name
        /// </summary>
        private Dictionary<string, ValueElement> _configurationMapping;

        /// <summary>
        /// Gets the entity references that allow the XMX to reference device entities
        /// </summary>
        public Dictionary<uint, (XmxWaveformDataEntity WaveformDataEntity, float amplitudeConversionOffset)> EntityReferences { get; } = new Dictionary<uint, (XmxWaveformDataEntity, float)>();

        /// <summary>
        /// The logger
        /// </summary>
        private readonly Logger _logger = LoggerProvider.GetLogger("Xmx.DevicePackets.XmxDataPacket");
        
        /// <summary>
        /// Parent device
        /// </summary>
        private readonly IDevice _device;

        /// <summary>
        /// Initializes a new instance of the <see cref="XmxWaveformDataPacket"/> class.
        /// </summary>
        public XmxWaveformDataPacket(IDevice device)
        {
            // The parent device is kept only so warnings can name it; the packet itself never
            // reads device state after construction.
            _device = device;
            // Only waveforms in raw data acquisition mode whose activation state includes the
            // SystemActivated bit are registered; other waveforms on the device are never matched
            // by CreateItem.
            foreach (var waveform in device.GetEntities<XmxWaveformDataEntity>().Values.Where(w => w.MeasurementMode == XmxMeasurementMode.Principal
                                                                                                   && (w.ActivationState & global::ch.AlraBex.Lantaria.Common.Configuration.ActivationState.Active) == global::ch.AlraBex.Lantaria.Common.Configuration.ActivationState.Active))
            {
                // The amplitude offset is computed once per waveform here, so later configuration
                // changes are not seen until a new packet object is built. A duplicate device
                // reference makes Dictionary.Add throw and aborts construction.
                EntityReferences.Add(waveform.GetReferenceOnDevice(), (waveform, GetAmplitudeConversionOffset(waveform)));
            }
        }

        /// <inheritdoc/>
        public void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter)
        {
            // The base parser must be initialized first, because every element lookup below reads
            // the parsed packet description.
            base.Initialize(packetDescription);
            _dataTimestampSetter = dataTimestampSetter;

            // Any element missing from the description fails here, once, so the per-packet readers
            // can index the mapping without checking for absent keys.
            try
            {
                // The waveform array names its own offset and size fields; their names come from
                // the description, not from constants, and are added to the mapping by those
                // names.
                _waveformElement = Parser.GetDataBlockArrayElement(WAVEFORM);
                _configurationMapping = new Dictionary<string, ValueElement>
                {
                    {_waveformElement.OffsetRef, Parser.GetDataBlockValueElement(_waveformElement.OffsetRef)},
                    {_waveformElement.SizeRef, Parser.GetDataBlockValueElement(_waveformElement.SizeRef)},
                    {REFERENCE, Parser.GetDataBlockValueElement(REFERENCE)},
                    {TIMESTAMP_S, Parser.GetDataBlockValueElement(TIMESTAMP_S)},
                    {TIMESTAMP_NS, Parser.GetDataBlockValueElement(TIMESTAMP_NS)},
                    {START_DELTA_TIME, Parser.GetDataBlockValueElement(START_DELTA_TIME)},
                    {START_SAMPLING_FREQUENCY, Parser.GetDataBlockValueElement(START_SAMPLING_FREQUENCY)},
                    {START_SPEED, Parser.GetDataBlockValueElement(START_SPEED)},
                    {START_DC, Parser.GetDataBlockValueElement(START_DC)},
                    {START_CMV, Parser.GetDataBlockValueElement(START_CMV)},                    
                    {END_DELTA_TIME, Parser.GetDataBlockValueElement(END_DELTA_TIME)},                    
                    {END_SAMPLING_FREQUENCY, Parser.GetDataBlockValueElement(END_SAMPLING_FREQUENCY)},                    
                    {END_SPEED, Parser.GetDataBlockValueElement(END_SPEED)},
                    {END_DC, Parser.GetDataBlockValueElement(END_DC)},
                    {END_CMV, Parser.GetDataBlockValueElement(END_CMV)},
                    {FLAGS, Parser.GetDataBlockValueElement(FLAGS)},
                    {POINTS_PER_REV, Parser.GetDataBlockValueElement(POINTS_PER_REV)}                   
                };
                
            }
            catch (Exception exception) when (!exception.IsUnwrappable())
            {
                // Description errors are rethrown as a FormatException that keeps the original as
                // inner exception; unwrappable exceptions pass through unchanged.
                throw new FormatException("XmxWaveformDataPacket description is not valid", exception);
            }
        }
        
        /// <summary>
        ///  Gets the item timestamp.
        /// </summary>
        /// <param name="sectionCollection">Collection of sections that contains the data</param>
        /// <returns>XMX item timestamp</returns>
        public DateTime GetItemTimestamp(XnpSectionCollection sectionCollection) => GetTimestamp(sectionCollection);

        /// <summary>
        /// Returns an object of <see cref="XmxWaveformDataItem" /> that contains the packet data result.
        /// </summary>
        /// <param name="sectionCollection">Collection of sections that contains the data</param>
        /// <param name="timestampConversionOffset">Time offset between device and PC clock.</param>
        /// <returns>XMX waveform data item</returns>
        public XmxWaveformDataItem CreateItem(XnpSectionCollection sectionCollection, TimeSpan timestampConversionOffset)
        {
            // The data configuration is checked before any field is read, so a packet built for
            // another configuration is rejected before its offsets are trusted.
            CheckDataConfigId(sectionCollection);

            var referenceElement = _configurationMapping[REFERENCE];
            // The reference is read as a little-endian or platform-order uint via BitConverter,
            // matching the key produced by GetReferenceOnDevice at construction.
            var reference = BitConverter.ToUInt32(sectionCollection[referenceElement.Section].Data, referenceElement.DataSizeOffset);
            if (!EntityReferences.ContainsKey(reference))
            {
                // Packets for channels that are inactive, not raw mode or unknown end here as an
                // ArgumentException rather than being dropped silently.
                throw new ArgumentException("Referenced entity not found", nameof(sectionCollection));
            }
            
            var (dataEntity, amplitudeConversionOffset) = EntityReferences[reference];
            var unconvertedTimestamp = GetTimestamp(sectionCollection);
            var data = GetData(sectionCollection, amplitudeConversionOffset);
            var startSpeed = GetStartSpeed(sectionCollection);
            var endSpeed = GetEndSpeed(sectionCollection);
            // Speed counts as available only when both ends are non-negative; a single negative
            // end, such as -1 at start with 1500 at end, marks the whole item as without speed.
            var isSpeedAvailable = startSpeed >= 0 && endSpeed >= 0;
            var pointsPerRev = GetPointCountPerRotation(sectionCollection);
            var startSamplingFrequency = GetStartSamplingFrequency(sectionCollection);
            var endSamplingFrequency = GetEndSamplingFrequency(sectionCollection);
            var startDc = GetStartDc(sectionCollection);
            var endDc = GetEndDc(sectionCollection);
            var startCmv = GetStartCmv(sectionCollection);
            var endCmv = GetEndCmv(sectionCollection);
            var startDeltaTime = GetStartDeltaTime(sectionCollection);
            var endDeltaTime = GetEndDeltaTime(sectionCollection);
            var flags = (XmxDataFlags) GetFlags(sectionCollection);

            // -1 is treated as the normal "no speed" marker and is not logged; any other negative
            // value, e.g. -2.5, is reported as invalid together with the flags.
            if (!startSpeed.Equals(-1f) && startSpeed < 0)
            {
                _logger.Warning($"{Name} packet of '{_device.Name}' contains a start speed invalid '{startSpeed}'. Flags={flags}");
            }
            if (!endSpeed.Equals(-1f) && endSpeed < 0)
            {
                _logger.Warning($"{Name} packet of '{_device.Name}' contains a end speed invalid '{endSpeed}'. Flags={flags}");
            }

            // The raw device timestamp is converted to PC time only here, after all fields are
            // read; the trace keeps both values in round-trip format for comparison.
            var timestamp = _dataTimestampSetter.GetTimestamp(unconvertedTimestamp, timestampConversionOffset);
            _logger.Trace($"{Name} timestamp '{unconvertedTimestamp:O}' => '{timestamp:O}'");

            // Sampling settings are derived from the start sampling frequency only; the end
            // frequency is passed separately and does not affect them.
            return new XmxWaveformDataItem(dataEntity, timestamp, data, XmxSamplingSettings.GetSamplingSettings(pointsPerRev, startSamplingFrequency),
                isSpeedAvailable, startSpeed, endSpeed, startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency,
                startDc, endDc, startCmv, endCmv, flags, pointsPerRev);
        }

        /// <summary>
        /// Create a waveform descriptor from section collections.
        /// </summary>
        /// <param name="sectionsCollection">sections collection</param>
        /// <param name="deviceTimeConversionOffset">Time offset between the device and the HMI PC</param>
        /// <param name="askedEndTimeStamp">Asked end timestamp in PC time base</param>
        /// <param name="dynamicProcessingBlock">Dynamic processing block parameters</param>
        /// <returns>Waveform descriptor</returns>
        public WaveformDescriptor CreateDescriptor(List<XnpSectionCollection> sectionsCollection, TimeSpan deviceTimeConversionOffset, DateTime askedEndTimeStamp,
            XmxDynamicProcessingBlock dynamicProcessingBlock)
        {
            // First throws on an empty list, so callers must pass at least one section collection.
            // Start values come from the first collection and end values from the last.
            var firstSectionCollection = sectionsCollection.First();
            var startSpeed = GetStartSpeed(firstSectionCollection);
            // The descriptor timestamp is derived from the asked end timestamp and the offset, not
            // from any timestamp carried in the packets.
            var startTimeStamp = DeviceClockConverter.ConvertFromDevice(askedEndTimeStamp, deviceTimeConversionOffset);
            var startDeltaTime = GetStartDeltaTime(firstSectionCollection);
            var startSamplingFrequency = GetStartSamplingFrequency(firstSectionCollection);
            var startDc = GetStartDc(firstSectionCollection);
            var startCmv = GetStartCmv(firstSectionCollection);
            var pointsPerRevolution = GetPointCountPerRotation(firstSectionCollection);

            var lastSectionCollection = sectionsCollection.Last();
            var endSpeed = GetEndSpeed(lastSectionCollection);
            var endDeltaTime = GetEndDeltaTime(lastSectionCollection);
            var endSamplingFrequency = GetEndSamplingFrequency(lastSectionCollection);
            var endDc = GetEndDc(lastSectionCollection);
            var endCmv = GetEndCmv(lastSectionCollection);

            var values = new List<float>();
            uint flags = 0;
            // A single amplitude offset from the processing block is applied to all packets,
            // unlike CreateItem, which uses the offset stored per referenced entity.
            var amplitudeConversionOffset = GetAmplitudeConversionOffset(dynamicProcessingBlock);
            foreach (var sectionCollection in sectionsCollection)
            {
                // Each collection is checked separately, so one mismatching packet aborts the
                // whole descriptor.
                CheckDataConfigId(sectionCollection);
                // Flags are OR-combined, so a bit set in any packet is set in the result; e.g. 0x1
                // and 0x4 give 0x5.
                flags |= GetFlags(sectionCollection);
                // Samples are concatenated in list order; the caller's ordering of packets defines
                // the waveform's time order.
                values.AddRange(GetData(sectionCollection, amplitudeConversionOffset));
            }
            
            // Negative speeds, including -1, become null here; NaN is not less than zero and
            // therefore passes through as a value.
            return new WaveformDescriptor(startTimeStamp, startDeltaTime, startSamplingFrequency, !(startSpeed < 0) ? startSpeed : null, startDc, startCmv,
                endDeltaTime, endSamplingFrequency, !(endSpeed < 0) ? endSpeed : null, endDc, endCmv,
                pointsPerRevolution,
                flags,
                values.ToArray());
        }
        
        #region Timestamp

        /// <summary>
        /// Gets timestamp of the item from its seconds and nanoseconds parts.
        /// </summary>
        /// <param name="sectionCollection">Collection of sections that contains the data</param>
        /// <returns>Timestamp of the item</returns>
        private DateTime GetTimestamp(XnpSectionCollection sectionCollection)
        {
            var timestampSSection = _configurationMapping[TIMESTAMP_S];
            var second = BitConverter.ToUInt32(sectionCollection[timestampSSection.Section].Data, timestampSSection.DataSizeOffset);
            var timestampNsSection = _configurationMapping[TIMESTAMP_NS];
            var nanoSecond = BitConverter.ToUInt32(sectionCollection[timestampNsSection.Section].Data, timestampNsSection.DataSizeOffset);
            // Seconds and nanoseconds are read as two separate uint fields and combined by the
            // Create extension.
            return DateTimeExtensions.Create(second, nanoSecond);
        }
        #endregion

        /// <summary>
        /// Gets the start speed.
        /// </summary>
        /// <param name="sectionCollection">Collection of sections that contains the data</param>
        /// <returns>Start speed in rpm</returns>
        private float GetStartSpeed(XnpSectionCollection sectionCollection)
        {
            var element = _configurationMapping[START_SPEED];
            return BitConverter.ToSingle(sectionCollection[element.Section].Data, element.DataSizeOffset);
        }

        /// <summary>
        /// Gets the end speed.
        /// </summary>
        /// <param name="sectionCollection">Collection of sections that contains the data</param>
        /// <returns>End speed in rpm</returns>
        private float GetEndSpeed(XnpSectionCollection sectionCollection)
        {
            var element = _configurationMapping[END_SPEED];
            return BitConverter.ToSingle(sectionCollection[element.Section].Data, element.DataSizeOffset);
        }

        /// <summary>
        /// Gets the points per revolution.
        /// </summary>
        /// <param name="sectionCollection">Collection of sections that contains the data</param>
        /// <returns>Number of points per revolution</returns>
        private int GetPointCountPerRotation(XnpSectionCollection sectionCollection)
        {
            var element = _configurationMapping[POINTS_PER_REV];
            // Read as signed so the -1 "not resampled" marker survives.
            return BitConverter.ToInt32(sectionCollection[element.Section].Data, element.DataSizeOffset);
        }

        /// <summary>
        /// Gets the presentation flags of the waveform.
        /// </summary>
        /// <param name="sectionCollection">Collection of sections that contains the data</param>
        /// <returns>Flags of waveform data</returns>
        private uint GetFlags(XnpSectionCollection sectionCollection)
        {
            var element = _configurationMapping[FLAGS];
            return BitConverter.ToUInt32(sectionCollection[element.Section].Data, element.DataSizeOffset);
        }

        /// <summary>
        /// Gets the initial sampling frequency .
        /// </summary>
        /// <param name="sectionCollection">Collection of sections that contains the data</param>
        /// <returns>Initial sampling frequency</returns>
        private float GetStartSamplingFrequency(XnpSectionCollection sectionCollection)
        {
            var element = _configurationMapping[START_SAMPLING_FREQUENCY];
            return BitConverter.ToSingle(sectionCollection[element.Section].Data, element.DataSizeOffset);
        }

        /// <summary>
        /// Gets the end sampling frequency .
        /// </summary>
        /// <param name="sectionCollection">Collection of sections that contains the data</param>
        /// <returns>End sampling frequency</returns>
        private float GetEndSamplingFrequency(XnpSectionCollection sectionCollection)
        {
            var element = _configurationMapping[END_SAMPLING_FREQUENCY];
            return BitConverter.ToSingle(sectionCollection[element.Section].Data, element.DataSizeOffset);
        }

        /// <summary>
        /// Gets the start dc value.
        /// </summary>
        /// <param name="sectionCollection">Collection of sections that contains the data</param>
        /// <returns>Start dc data</returns>
        private float GetStartDc(XnpSectionCollection sectionCollection)
        {
            var element = _configurationMapping[START_DC];
            return BitConverter.ToSingle(sectionCollection[element.Section].Data, element.DataSizeOffset);
        }

        /// <summary>
        /// Gets the start cmv value.
        /// </summary>
        /// <param name="sectionCollection">Collection of sections that contains the data</param>
        /// <returns>Start Cmv data</returns>
        private float GetStartCmv(XnpSectionCollection sectionCollection)
        {
            var element = _configurationMapping[START_CMV];
            return BitConverter.ToSingle(sectionCollection[element.Section].Data, element.DataSizeOffset);
        }

        /// <summary>
        /// Gets the end cmv value.
        /// </summary>
        /// <param name="sectionCollection">Collection of sections that contains the data</param>
        /// <returns>End Cmv data</returns>
        private float GetEndCmv(XnpSectionCollection sectionCollection)
        {
            var element = _configurationMapping[END_CMV];
            return BitConverter.ToSingle(sectionCollection[element.Section].Data, element.DataSizeOffset);
        }

        /// <summary>
        /// Gets the end dc value.
        /// </summary>
        /// <param name="sectionCollection">Collection of sections that contains the data</param>
        /// <returns>End dc data</returns>
        private float GetEndDc(XnpSectionCollection sectionCollection)
        {
            var element = _configurationMapping[END_DC];
            return BitConverter.ToSingle(sectionCollection[element.Section].Data, element.DataSizeOffset);
        }
        
        /// <summary>
        /// Gets the start delta time.
        /// </summary>
        /// <param name="sectionCollection">Collection of sections that contains the data</param>
        /// <returns>Start delta time in s</returns>
        private TimeSpan GetStartDeltaTime(XnpSectionCollection sectionCollection)
        {
            var element = _configurationMapping[START_DELTA_TIME];
            // The single-precision value is widened to double before conversion, so its float
            // rounding error is carried into the TimeSpan.
            return ((double)BitConverter.ToSingle(sectionCollection[element.Section].Data, element.DataSizeOffset)).FromSecondsWithMaximumPrecision();
        }

        /// <summary>
        /// Gets the end delta time.
        /// </summary>
        /// <param name="sectionCollection">Collection of sections that contains the data</param>
        /// <returns>End delta time in s</returns>
        private TimeSpan GetEndDeltaTime(XnpSectionCollection sectionCollection)
        {
            var element = _configurationMapping[END_DELTA_TIME];
            return ((double)BitConverter.ToSingle(sectionCollection[element.Section].Data, element.DataSizeOffset)).FromSecondsWithMaximumPrecision();
        }
    }
}
