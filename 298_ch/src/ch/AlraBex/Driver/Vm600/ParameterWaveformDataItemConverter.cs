/*
 * Turns received packet sections into waveform data items and waveform descriptors by reading
 * fixed fields at offsets taken from a parsed packet description. The constructor builds a lookup
 * from each active principal waveform entity's on-device reference to that entity and its
 * amplitude conversion offset. Initialize must be called before any other method, because it sets
 * the parser-derived field map, and every private getter reads through that map. CreateItem
 * handles one section collection for a known reference. CreateDescriptor joins several collections
 * into one waveform, taking start fields from the first collection and end fields from the last.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.DataProviders;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Configuration.Xmc.V2;
using ch.AlraBex.Lantaria.Data;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Xmc.AuxiliaryProcessing;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using ch.AlraBex.Lantaria.Xmc.Driver;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Driver.Vm600
{
    internal partial class ParameterWaveformDataItemConverter : AmplitudeOffsetValidatorBase
    {
        /// <summary>
        /// Field names in the packet description's data block; each one is used both to look up its
        /// value element and as its key in _configurationMapping.
        /// </summary>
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
        private const string WAVEFORM = "Waveform";

        /// <summary>
        /// The next three fields stay null until Initialize runs.
        /// </summary>
        private ArrayElement _waveformElement;
        private XnpDataTimestampSetter _dataTimestampSetter;
        /// <summary>
        /// Maps a field name to the element telling which section holds it and at which byte
        /// offset; the waveform array's own offset and size fields are keyed by the names the array
        /// element gives.
        /// </summary>
        private Dictionary<string, ValueElement> _configurationMapping;
        private readonly IDevice _device;
        private readonly Logger _logger = LoggerProvider.GetLogger("ParameterWaveformDataItemConverter");

        public override string Name => "Xmc Waveform data item converter";
        /// <summary>
        /// Keyed by the entity's reference on the device, which CreateItem compares with the
        /// reference read from a packet; the amplitude offset is computed once, here, rather than
        /// per packet.
        /// </summary>
        public Dictionary<UInt32, (XmcWaveformDataEntity, float)> EntityReferences { get; } = new Dictionary<UInt32, (XmcWaveformDataEntity, float)>();

        public ParameterWaveformDataItemConverter(IDevice device)
        {
            _device = device;
            // Only principal-mode entities whose Active bit is set are kept; other activation bits
            // may also be set.
            foreach (XmcWaveformDataEntity w in device.GetEntities<XmcWaveformDataEntity>().Values.Where(w => w.MeasurementMode == XmcMeasurementMode.Principal && (w.ActivationState & ActivationState.Active) == ActivationState.Active))
            {
                // Dictionary.Add throws ArgumentException if two entities yield the same
                // reference, so the constructor fails instead of picking one.
                EntityReferences.Add(DeviceReference.GetReferenceOnDevice(w), (w, GetAmplitudeConversionOffset(w)));
            }
        }

        /// <summary>
        /// Loads all required information from the packet description
        /// </summary>
        public void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter)
        {
            // The base call has to come first, since Parser, used below, is read after it.
            base.Initialize(packetDescription);
            _dataTimestampSetter = dataTimestampSetter;
            // If OffsetRef or SizeRef equals one of the fixed names, the collection initializer
            // throws on the duplicate key, and that exception is handled by the catch below like
            // any other mapping failure.
            try
            {
                _waveformElement = base.Parser.GetDataBlockArrayElement(WAVEFORM);

                _configurationMapping = new Dictionary<string, ValueElement>
                {
                    { _waveformElement.OffsetRef, base.Parser.GetDataBlockValueElement(_waveformElement.OffsetRef) },
                    { _waveformElement.SizeRef, base.Parser.GetDataBlockValueElement(_waveformElement.SizeRef) },
                    { REFERENCE, base.Parser.GetDataBlockValueElement(REFERENCE) },
                    { TIMESTAMP_S, base.Parser.GetDataBlockValueElement(TIMESTAMP_S) },
                    { TIMESTAMP_NS, base.Parser.GetDataBlockValueElement(TIMESTAMP_NS) },
                    { START_DELTA_TIME, base.Parser.GetDataBlockValueElement(START_DELTA_TIME) },
                    { START_SAMPLING_FREQUENCY, base.Parser.GetDataBlockValueElement(START_SAMPLING_FREQUENCY) },
                    { START_SPEED, base.Parser.GetDataBlockValueElement(START_SPEED) },
                    { START_DC, base.Parser.GetDataBlockValueElement(START_DC) },
                    { START_CMV, base.Parser.GetDataBlockValueElement(START_CMV) },
                    { END_DELTA_TIME, base.Parser.GetDataBlockValueElement(END_DELTA_TIME) },
                    { END_SAMPLING_FREQUENCY, base.Parser.GetDataBlockValueElement(END_SAMPLING_FREQUENCY) },
                    { END_SPEED, base.Parser.GetDataBlockValueElement(END_SPEED) },
                    { END_DC, base.Parser.GetDataBlockValueElement(END_DC) },
                    { END_CMV, base.Parser.GetDataBlockValueElement(END_CMV) },
                    { FLAGS, base.Parser.GetDataBlockValueElement(FLAGS) },
                    { POINTS_PER_REV, base.Parser.GetDataBlockValueElement(POINTS_PER_REV) }
                };
            }
            catch (Exception ex)
            {
                // Exceptions that the helper does not classify as unwrappable are wrapped in a
                // FormatException with this message; the rest are rethrown unchanged with their
                // stack trace.
                if (!ExceptionHelper.IsUnwrappable(ex))
                {
                    throw new FormatException("the driver was unable to map the required configuration from the packet description", ex);
                }
                throw;
            }
        }

        /// <summary>
        /// Returns the raw packet time without passing it through the timestamp setter, unlike
        /// CreateItem.
        /// </summary>
        public DateTime GetItemTimestamp(XnpSectionCollection sectionCollection)
        {
            return GetTimestamp(sectionCollection);
        }
        public XmcWaveformDataItem CreateItem(XnpSectionCollection sectionCollection, TimeSpan timestampConversionOffset)
        {
            // The base-class check runs before any field of this collection is read.
            CheckDataConfigId(sectionCollection);

            var waveformEntityReferenceElement = _configurationMapping[REFERENCE];
            // BitConverter reads four bytes at the element's offset in the platform's byte order;
            // it throws if fewer than four bytes remain in that section's data.
            UInt32 waveformRef = BitConverter.ToUInt32(sectionCollection[waveformEntityReferenceElement.Section].Data, waveformEntityReferenceElement.DataSizeOffset);

            // A reference with no active principal entity is rejected here, so no item is built
            // for an unknown waveform.
            if (!EntityReferences.ContainsKey(waveformRef))
            {
                throw new ArgumentException("the driver was unable to dentify the data item timestamp from the received XMC packet", nameof(waveformRef));
            }
            var (waveformEntity, amplitudeConversionOffset) = EntityReferences[waveformRef];
            DateTime timestamp = GetTimestamp(sectionCollection);
            float[] data = GetData(sectionCollection, amplitudeConversionOffset);
            float startSpeed = GetStartSpeed(sectionCollection);
            float endSpeed = GetEndSpeed(sectionCollection);
            // True only when both speeds are zero or more: start 12.5 and end -1 gives false. A
            // NaN speed also gives false, because every comparison with NaN is false.
            bool isMeasurementRotationValid = startSpeed >= 0 && endSpeed >= 0;
            int pointsPerRev = GetPointCountPerRotation(sectionCollection);
            float startSamplingFrequency = GetStartSamplingFrequency(sectionCollection);
            float endSamplingFrequency = GetEndSamplingFrequency(sectionCollection);
            float startDc = GetStartDc(sectionCollection);
            float endDc = GetEndDc(sectionCollection);
            float startCmv = GetStartCmv(sectionCollection);
            float endCmv = GetEndCmv(sectionCollection);
            TimeSpan startDeltaTime = GetStartDeltaTime(sectionCollection);
            TimeSpan endDeltaTime = GetEndDeltaTime(sectionCollection);
            XmcDataFlags xmcFlags = (XmcDataFlags)GetFlags(sectionCollection);

            // A speed of exactly -1 is not logged, while any other negative value is logged as a
            // warning; the item is still built either way.
            if (!Equals(startSpeed, -1f) && startSpeed < 0)
            {
                _logger.Warning($"{this.Name}: The device {_device.Name} is sending undefined start speed: {startSpeed}, XmcDataFlags = {xmcFlags}");
            }
            if (!Equals(endSpeed, -1f) && endSpeed < 0)
            {
                _logger.Warning($"{this.Name}: The device {_device.Name} is sending undefined end speed: {endSpeed}, XmcDataFlags = {xmcFlags}");
            }

            // The setter turns the raw packet time and the conversion offset into the time that is
            // stored; the trace line below logs both values.
            var timestampToStore = _dataTimestampSetter.GetTimestamp(timestamp, timestampConversionOffset);

            _logger.Trace($"{Name}: Set RAW timestamp {timestamp.ToString(LantariaHelper.Iso8601FullTimeStampFormat)} to database timestamp {timestampToStore.ToString(LantariaHelper.Iso8601FullTimeStampFormat)}");

            // Sampling settings come only from points per revolution and the start sampling
            // frequency; the end frequency is passed on as a separate value.
            return new XmcWaveformDataItem(waveformEntity, timestampToStore, data,
                XmcSamplingSettings.GetSamplingSettings(pointsPerRev, startSamplingFrequency),
                isMeasurementRotationValid,
                startSpeed,
                endSpeed, startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDc, endDc, startCmv, endCmv, xmcFlags, pointsPerRev);
        }

        /// <summary>
        /// All collections are assumed to belong to one waveform; the amplitude offset comes from
        /// the processing block, so the reference field in these packets is never read or checked
        /// here.
        /// </summary>
        public WaveformDescriptor CreateDescriptor(List<XnpSectionCollection> sectionsCollection, TimeSpan deviceTimeConversionOffset, 
            DateTime askedEndTimeStamp, XmcDynamicProcessingBlock dynamicProcessingBlock)
        {
            float? startSpeed = null;
            TimeSpan startDeltaTime = TimeSpan.Zero;
            float startSamplingFrequency = 0;
            float startDc = 0;
            float startCmv = 0;
            int pointPerRotation = 0;

            // First throws InvalidOperationException on an empty list, so at least one collection
            // is needed.
            var firstSectionCollection = sectionsCollection.First(); // just to get start speed info
            // The type pattern only binds the float; the real test is the sign. Negative speeds
            // leave startSpeed null, and a NaN passes the test and is kept.
            if (GetStartSpeed(firstSectionCollection) is float sSpeed && !(sSpeed < 0))
                startSpeed = sSpeed;
            startDeltaTime = GetStartDeltaTime(firstSectionCollection);
            startSamplingFrequency = GetStartSamplingFrequency(firstSectionCollection);
            startDc = GetStartDc(firstSectionCollection);
            startCmv = GetStartCmv(firstSectionCollection);
            pointPerRotation = GetPointCountPerRotation(firstSectionCollection);

            float? endSpeed = null;
            TimeSpan endDeltaTime = TimeSpan.Zero;
            float endSamplingFrequency = 0;
            float endDc = 0;
            float endCmv = 0;

            // Last equals First when the list has one element, so start and end fields then come
            // from the same packet.
            var lastSectionCollection = sectionsCollection.Last(); // just to get end speed info
            if (GetEndSpeed(lastSectionCollection) is float eSpeed && !(eSpeed < 0))
                endSpeed = eSpeed;
            endDeltaTime = GetEndDeltaTime(lastSectionCollection);
            endSamplingFrequency = GetEndSamplingFrequency(lastSectionCollection);
            endDc = GetEndDc(lastSectionCollection);
            endCmv = GetEndCmv(lastSectionCollection);

            // The requested end time is converted with the device clock offset, and the descriptor
            // carries this converted time instead of a time read from the packets.
            DateTime realAskedEndTimeStamp = DeviceClockConverter.ConvertFromDevice(askedEndTimeStamp, deviceTimeConversionOffset);

            var data = new List<float>();
            UInt32 flags = 0;

            float amplitudeConversionOffset = GetAmplitudeConversionOffset(dynamicProcessingBlock);

            //concatenate data
            foreach (var sectionCollection in sectionsCollection)
            {
                CheckDataConfigId(sectionCollection);
                // Flags from every collection are OR-combined, so a bit set in any packet stays
                // set: 0x1 and 0x4 give 0x5.
                flags |= GetFlags(sectionCollection);
                // Samples are appended in list order, so the caller's ordering of collections
                // decides the order of the joined waveform.
                data.AddRange(GetData(sectionCollection, amplitudeConversionOffset));
            }


            return new WaveformDescriptor(
                realAskedEndTimeStamp,
                startDeltaTime,
                startSamplingFrequency,
                startSpeed,
                startDc,
                startCmv,
                endDeltaTime,
                endSamplingFrequency,
                endSpeed,
                endDc,
                endCmv,
                pointPerRotation,
                flags,
                data.ToArray());
        }

        /// <summary>
        /// The timestamp is stored as two unsigned 32-bit fields, whole seconds and nanoseconds,
        /// which the extension method combines into a DateTime.
        /// </summary>
        private DateTime GetTimestamp(XnpSectionCollection sectionCollection)
        {
            var timestampSecondElement = _configurationMapping[TIMESTAMP_S];
            UInt32 timestampSecond = BitConverter.ToUInt32(sectionCollection[timestampSecondElement.Section].Data, timestampSecondElement.DataSizeOffset);

            var timestampNanoSecondElement = _configurationMapping[TIMESTAMP_NS];
            UInt32 timestampNanoSecond = BitConverter.ToUInt32(sectionCollection[timestampNanoSecondElement.Section].Data, timestampNanoSecondElement.DataSizeOffset);

            return DateTimeExtensions.Create(timestampSecond, timestampNanoSecond);
        }

        /// <summary>
        /// Speeds are 32-bit floats read straight from the section; callers handle negative values
        /// themselves.
        /// </summary>
        private float GetStartSpeed(XnpSectionCollection sectionCollection)
        {
            var startSpeedElement = _configurationMapping[START_SPEED];
            return BitConverter.ToSingle(sectionCollection[startSpeedElement.Section].Data, startSpeedElement.DataSizeOffset);
        }

        private float GetEndSpeed(XnpSectionCollection sectionCollection)
        {
            var endSpeedElement = _configurationMapping[END_SPEED];
            return BitConverter.ToSingle(sectionCollection[endSpeedElement.Section].Data, endSpeedElement.DataSizeOffset);
        }

        /// <summary>
        /// Read as a signed 32-bit integer, unlike the unsigned reference, timestamp and flag
        /// fields.
        /// </summary>
        private int GetPointCountPerRotation(XnpSectionCollection sectionCollection)
        {
            var pointsPerRevElement = _configurationMapping[POINTS_PER_REV];
            return BitConverter.ToInt32(sectionCollection[pointsPerRevElement.Section].Data, pointsPerRevElement.DataSizeOffset);
        }

        /// <summary>
        /// Returned as raw bits; CreateItem casts them to XmcDataFlags, while CreateDescriptor only
        /// ORs them together.
        /// </summary>
        private UInt32 GetFlags(XnpSectionCollection sectionCollection)
        {
            var flagsElement = _configurationMapping[FLAGS];
            return BitConverter.ToUInt32(sectionCollection[flagsElement.Section].Data, flagsElement.DataSizeOffset);
        }


        /// <summary>
        /// The start and end frequency, DC and CMV getters all read a float at the mapped offset
        /// with no range check.
        /// </summary>
        private float GetStartSamplingFrequency(XnpSectionCollection sectionCollection)
        {
            var startSamplingFrequencyElement = _configurationMapping[START_SAMPLING_FREQUENCY];
            return BitConverter.ToSingle(sectionCollection[startSamplingFrequencyElement.Section].Data, startSamplingFrequencyElement.DataSizeOffset);

        }

        private float GetEndSamplingFrequency(XnpSectionCollection sectionCollection)
        {
            var endSamplingFrequencyElement = _configurationMapping[END_SAMPLING_FREQUENCY];
            return BitConverter.ToSingle(sectionCollection[endSamplingFrequencyElement.Section].Data, endSamplingFrequencyElement.DataSizeOffset);
        }

        private float GetStartDc(XnpSectionCollection sectionCollection)
        {
            var startDcElement = _configurationMapping[START_DC];
            return BitConverter.ToSingle(sectionCollection[startDcElement.Section].Data, startDcElement.DataSizeOffset);
        }
        private float GetStartCmv(XnpSectionCollection sectionCollection)
        {
            var startCmvElement = _configurationMapping[START_CMV];
            return BitConverter.ToSingle(sectionCollection[startCmvElement.Section].Data, startCmvElement.DataSizeOffset);
        }

 
        private float GetEndCmv(XnpSectionCollection sectionCollection)
        {
            var endCmvElement = _configurationMapping[END_CMV];
            return BitConverter.ToSingle(sectionCollection[endCmvElement.Section].Data, endCmvElement.DataSizeOffset);
        }
        private float GetEndDc(XnpSectionCollection sectionCollection)
        {
            var endDcElement = _configurationMapping[END_DC];
            return BitConverter.ToSingle(sectionCollection[endDcElement.Section].Data, endDcElement.DataSizeOffset);
        }

        /// <summary>
        /// The delta time is sent as a float number of seconds and turned into a TimeSpan, so 0.25
        /// becomes a quarter of a second.
        /// </summary>
        private TimeSpan GetStartDeltaTime(XnpSectionCollection sectionCollection)
        {
            var startDeltaTimeElement = _configurationMapping[START_DELTA_TIME];
            return TimeSpanExtension.FromSecondsWithMaximumPrecision(BitConverter.ToSingle(sectionCollection[startDeltaTimeElement.Section].Data, startDeltaTimeElement.DataSizeOffset));
        }
        /// <summary>
        /// Mirrors GetStartDeltaTime but reads the end field, which CreateDescriptor takes from the
        /// last collection.
        /// </summary>
        private TimeSpan GetEndDeltaTime(XnpSectionCollection sectionCollection)
        {
            var endDeltaTimeElement = _configurationMapping[END_DELTA_TIME];
            return TimeSpanExtension.FromSecondsWithMaximumPrecision(BitConverter.ToSingle(sectionCollection[endDeltaTimeElement.Section].Data, endDeltaTimeElement.DataSizeOffset));
        }
    }
}
