/*
 * Collects the device's multi-channel spectrum entities that are active, produced by the card and
 * in principal measurement mode, keyed by their on-device reference, and reads per-item timestamps
 * from received section data. The constructor fills EntityReferences. Initialize resolves the
 * magnitude and phase array elements and builds a map from data-block paths to value elements,
 * which GetTimestamp indexes, so Initialize has to run before GetItemTimestamp. Besides the shared
 * fields, the map holds separate start and end DC and CMV values for an A and a B channel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Configuration.Xmc.V2;
using ch.AlraBex.Lantaria.Data;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    partial class MultiChannelSpectrumDataParser : ConfigIdValidator
    {
        /// <summary>
        /// These are field names in the packet's data block. The A and B variants name per-channel
        /// DC and CMV values, and timestamp lookups put "Data/" in front to match the keys built in
        /// Initialize.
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
        private const string START_A_DC = "StartADc";
        private const string END_A_DC = "EndADc";
        private const string START_A_CMV = "StartACmv";
        private const string END_A_CMV = "EndACmv";
        private const string START_B_DC = "StartBDc";
        private const string END_B_DC = "EndBDc";
        private const string START_B_CMV = "StartBCmv";
        private const string END_B_CMV = "EndBCmv";
        private const string START_DELTA_TIME = "StartDeltaTime";
        private const string END_DELTA_TIME = "EndDeltaTime";
        private const string FFT_SIZE = "FftSize";
        private const string FLAGS = "Flags";


        private readonly Logger _logger = LoggerProvider.GetLogger("EntitySpectrumDataParser");


        public override string Name =>"SpectrumDataParser";
        
        /// <summary>
        /// Each entity is stored under its GetReferenceOnDevice value, and no offset is kept
        /// alongside it.
        /// </summary>
        public Dictionary<uint, IXmcMultiChannelSpectrumDataEntity> EntityReferences { get; } = new Dictionary<uint, IXmcMultiChannelSpectrumDataEntity>();

        private ArrayElement _magnitudeElement;
        private ArrayElement _phaseElement;
        private Dictionary<string, ValueElement> _configurationMapping;
        private XnpDataTimestampSetter _dataTimestampSetter;

        /// <summary>
        /// The device is read only during construction and is not kept in a field.
        /// </summary>
        public MultiChannelSpectrumDataParser(IDevice device) : base()
        {
            // An entity is kept only if all three conditions hold: Principal mode,
            // IsDataProducedByCard and IsActive.
            foreach (var p in device.GetEntities<IXmcMultiChannelSpectrumDataEntity>().Values.Where(e =>
                       e.MeasurementMode == XmcMeasurementMode.Principal && e.IsDataProducedByCard && e.IsActive))
            {
                // If two qualifying entities share a reference, Dictionary.Add throws
                // ArgumentException and construction fails.
                EntityReferences.Add(p.GetReferenceOnDevice(), p);
            }
        }

        /// <summary>
        /// Call this before GetItemTimestamp, since _configurationMapping is null until it is
        /// assigned here.
        /// </summary>
        public void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter)
        {
            base.Initialize(packetDescription);

            _dataTimestampSetter = dataTimestampSetter;
            // These two lookups sit outside the try, so an exception from either reaches the
            // caller unwrapped, unlike the value-element lookups below.
            _magnitudeElement = Parser.GetDataBlockArrayElement("Data/Magnitude");
            _phaseElement = Parser.GetDataBlockArrayElement("Data/Phase");
            try
            {
                // The magnitude keys come from the element's OffsetRef and SizeRef strings, and
                // for phase only the offset is mapped. If a key repeats another in this
                // initializer, Dictionary throws ArgumentException, which the catch wraps.
                _configurationMapping = new Dictionary<string, ValueElement>
                {
                    { _magnitudeElement.OffsetRef, Parser.GetDataBlockValueElement(_magnitudeElement.OffsetRef) },
                    { _magnitudeElement.SizeRef, Parser.GetDataBlockValueElement(_magnitudeElement.SizeRef) },
                    { _phaseElement.OffsetRef, Parser.GetDataBlockValueElement(_phaseElement.OffsetRef) },
                    { "Data/Reference", Parser.GetDataBlockValueElement("Data/Reference") },
                    { "Data/TimestampS", Parser.GetDataBlockValueElement("Data/TimestampS") },
                    { "Data/TimestampNs", Parser.GetDataBlockValueElement("Data/TimestampNs") },
                    { "Data/StartSamplingFrequency", Parser.GetDataBlockValueElement("Data/StartSamplingFrequency") },
                    { "Data/EndSamplingFrequency", Parser.GetDataBlockValueElement("Data/EndSamplingFrequency") },
                    { "Data/StartSpeed", Parser.GetDataBlockValueElement("Data/StartSpeed") },
                    { "Data/EndSpeed", Parser.GetDataBlockValueElement("Data/EndSpeed") },
                    { "Data/PointsPerRev", Parser.GetDataBlockValueElement("Data/PointsPerRev") },
                    { "Data/StartADc", Parser.GetDataBlockValueElement("Data/StartADc") },
                    { "Data/EndADc", Parser.GetDataBlockValueElement("Data/EndADc") },
                    { "Data/StartACmv", Parser.GetDataBlockValueElement("Data/StartACmv") },
                    { "Data/EndACmv", Parser.GetDataBlockValueElement("Data/EndACmv") },
                    { "Data/StartBDc", Parser.GetDataBlockValueElement("Data/StartBDc") },
                    { "Data/EndBDc", Parser.GetDataBlockValueElement("Data/EndBDc") },
                    { "Data/StartBCmv", Parser.GetDataBlockValueElement("Data/StartBCmv") },
                    { "Data/EndBCmv", Parser.GetDataBlockValueElement("Data/EndBCmv") },
                    { "Data/StartDeltaTime", Parser.GetDataBlockValueElement("Data/StartDeltaTime") },
                    { "Data/EndDeltaTime", Parser.GetDataBlockValueElement("Data/EndDeltaTime") },
                    { "Data/FftSize", Parser.GetDataBlockValueElement("Data/FftSize") },
                    { "Data/Flags", Parser.GetDataBlockValueElement("Data/Flags") }
                };
            }
            catch (Exception e)
            {
                // Exceptions for which IsUnwrappable is true are rethrown as they are; every other
                // exception becomes a FormatException that keeps the original as its inner
                // exception.
                if (e.IsUnwrappable())
                    throw;
                throw new FormatException("Could not initialize SpectrumDataFormatParser", e);
            }
        }
        
        /// <summary>
        /// This forwards to GetTimestamp, and the collection must hold the sections named by the
        /// two timestamp elements.
        /// </summary>
        public DateTime GetItemTimestamp(XnpSectionCollection sectionCollection)
        {
            return GetTimestamp(sectionCollection);
        }
        
        private DateTime GetTimestamp(XnpSectionCollection sectionCollection)
        {
            // "Data/" + TIMESTAMP_S yields "Data/TimestampS", matching an initializer key; a key
            // that is not in the map would throw KeyNotFoundException.
            var valueElement = _configurationMapping["Data/" + TIMESTAMP_S];
            // Reads four bytes at DataSizeOffset in the machine's byte order; bytes 0A 00 00 00 on
            // a little-endian host give 10, and a section too short for four bytes makes
            // BitConverter throw.
            var valueTimeStampS = BitConverter.ToUInt32(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
            
            var valueElement2 = _configurationMapping["Data/" + TIMESTAMP_NS];
            var valueTimeStampNs = BitConverter.ToUInt32(sectionCollection[valueElement2.Section].Data, valueElement2.DataSizeOffset);
            
            // The raw seconds and nanoseconds are handed over unchanged, and
            // DateTimeExtensions.Create turns them into the returned DateTime.
            return DateTimeExtensions.Create(valueTimeStampS, valueTimeStampNs);
        }
    }
}
