/*
 * Collects the device's active principal-mode spectrum entities, keyed by their on-device
 * reference and paired with an amplitude conversion offset, and later reads per-item timestamps
 * out of received section data. The constructor fills EntityReferences. Initialize then resolves
 * the magnitude and phase array elements and builds a map from data-block paths to value elements.
 * GetItemTimestamp reads through that map, so Initialize has to run before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Data;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Xmc.AuxiliaryProcessing;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using ch.AlraBex.Lantaria.Configuration.Xmc.V2;
using ch.AlraBex.Lantaria.Xmc.Driver;

namespace ch.AlraBex.Lantaria.Configuration.Xmc.Driver
{
    partial class SpectrumDataParser : AmplitudeOffsetValidatorBase
    {
        /// <summary>
        /// These are field names inside the packet's data block, and lookups put "Data/" in front
        /// of them, so TIMESTAMP_S gives the key "Data/TimestampS" built in Initialize.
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


        private readonly IDevice _device;
        private readonly Logger _logger = LoggerProvider.GetLogger("EntitySpectrumDataParser");


        public override string Name =>"SpectrumDataParser";
        
        /// <summary>
        /// Each entity is keyed by its GetReferenceOnDevice value, and its offset is computed once
        /// here at construction rather than for every packet.
        /// </summary>
        public Dictionary<uint, (XmcSpectrumDataEntity Entity,float Offset) > EntityReferences { get; } = new();

        private ArrayElement _magnitudeElement;
        private ArrayElement _phaseElement;
        private Dictionary<string, ValueElement> _configurationMapping;
        private XnpDataTimestampSetter _dataTimestampSetter;

        public SpectrumDataParser(IDevice device) : base()
        {
            _device = device;
            
            // Only Principal-mode entities whose ActivationState includes the Active flag are
            // kept; because HasFlag is used, an entity that has Active combined with other flags
            // still qualifies.
            foreach (var p in device.GetEntities<XmcSpectrumDataEntity>().Values.Where(w =>
                         w.MeasurementMode == XmcMeasurementMode.Principal && w.ActivationState.HasFlag(global::ch.AlraBex.Lantaria.Common.Configuration.ActivationState.Active)))
            {
                // Dictionary.Add throws ArgumentException if two qualifying entities report the
                // same reference, so construction fails instead of one entity replacing another.
                EntityReferences.Add(p.GetReferenceOnDevice(), (p, GetAmplitudeConversionOffset(p)));
            }
        }

        /// <summary>
        /// Call this before GetItemTimestamp: _configurationMapping stays null until it is assigned
        /// here, and indexing it earlier throws NullReferenceException.
        /// </summary>
        public void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter)
        {
            // This call is outside the try, so anything it throws reaches the caller without the
            // FormatException wrapping below.
            base.Initialize(packetDescription);
            _dataTimestampSetter = dataTimestampSetter;
            try
            {
                _magnitudeElement = Parser.GetDataBlockArrayElement("Data/Magnitude");
                _phaseElement = Parser.GetDataBlockArrayElement("Data/Phase");
                // The magnitude entries use the element's own OffsetRef and SizeRef strings as
                // keys, so they land under whatever paths the packet description gives; for phase
                // only the offset is mapped. If any key repeats another in this initializer,
                // Dictionary throws ArgumentException, which the catch wraps.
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
                    { "Data/StartDc", Parser.GetDataBlockValueElement("Data/StartDc") },
                    { "Data/EndDc", Parser.GetDataBlockValueElement("Data/EndDc") },
                    { "Data/StartCmv", Parser.GetDataBlockValueElement("Data/StartCmv") },
                    { "Data/EndCmv", Parser.GetDataBlockValueElement("Data/EndCmv") },
                    { "Data/StartDeltaTime", Parser.GetDataBlockValueElement("Data/StartDeltaTime") },
                    { "Data/EndDeltaTime", Parser.GetDataBlockValueElement("Data/EndDeltaTime") },
                    { "Data/FftSize", Parser.GetDataBlockValueElement("Data/FftSize") },
                    { "Data/Flags", Parser.GetDataBlockValueElement("Data/Flags") }
                };
            }
            catch (Exception e)
            {
                // Exceptions for which IsUnwrappable is true are rethrown unchanged; any other
                // failure is reported as a FormatException, with the original kept as the inner
                // exception.
                if (e.IsUnwrappable())
                    throw;
                throw new FormatException("Could not initialize SpectrumDataFormatParser", e);
            }
        }
        
        /// <summary>
        /// This forwards to GetTimestamp, and the collection must contain the sections named by
        /// both timestamp elements.
        /// </summary>
        public DateTime GetItemTimestamp(XnpSectionCollection sectionCollection)
        {
            return GetTimestamp(sectionCollection);
        }
        
        private DateTime GetTimestamp(XnpSectionCollection sectionCollection)
        {
            var valueElement = _configurationMapping["Data/" + TIMESTAMP_S];
            // Reads four bytes at DataSizeOffset in the named section, in the machine's byte
            // order; bytes 0A 00 00 00 on a little-endian host give 10. If too few bytes remain,
            // BitConverter throws.
            var valueTimeStampS = BitConverter.ToUInt32(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
            
            var valueElement2 = _configurationMapping["Data/" + TIMESTAMP_NS];
            var valueTimeStampNs = BitConverter.ToUInt32(sectionCollection[valueElement2.Section].Data, valueElement2.DataSizeOffset);
            
            // Seconds and nanoseconds are passed as separate raw unsigned values, and combining
            // them is left to DateTimeExtensions.Create.
            return DateTimeExtensions.Create(valueTimeStampS, valueTimeStampNs);
        }
    }
}
