/*
 * Reads capture times from single-channel spectrum packets and tracks the active principal
 * spectrum entities of a device. Each entity is stored with its amplitude conversion offset,
 * computed once in the constructor. Initialize must run before GetItemTimestamp: it resolves the
 * magnitude and phase array elements and the named value elements into a lookup map. GetTimestamp
 * reads seconds and nanoseconds as unsigned 32-bit integers from the packet sections and combines
 * them into a DateTime.
 */
namespace ch.AlraBex.Lantaria.Vm600.Driver.CommandProcessing.GetSpectrumCommandProcessors
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using IDevice = ch.AlraBex.Lantaria.Common.Configuration.Hardware.IDevice;
    using ActivationState = ch.AlraBex.Lantaria.Common.Configuration.ActivationState;
    using ExceptionHelper = ch.AlraBex.Lantaria.ExceptionHelper;
    using XmxDeviceReference = ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.SerializationForDevice.XmxDeviceReference;
    using XmxSpectrumDataEntity = ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.XmxSpectrumDataEntity;
    using XmxMeasurementMode = ch.AlraBex.Lantaria.Vm600.Xmx.XmxMeasurementMode;
    using ArrayElement = ch.AlraBex.Lantaria.Xnp.ArrayElement;
    using XnpDataTimestampSetter = ch.AlraBex.Lantaria.Xnp.DeviceDriver.XnpDataTimestampSetter;
    using ValueElement = ch.AlraBex.Lantaria.Xnp.ValueElement;
    using XnpDateTimeExtensions = ch.AlraBex.Lantaria.Xnp.V2.DateTimeExtensions;
    using XnpSectionCollection = ch.AlraBex.Lantaria.Xnp.XnpSectionCollection;

    internal partial class SpectrumPacketParser : XmxDataParserBase
    {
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
        /// <summary>
        /// Kept from the constructor for later use by the class.
        /// </summary>
        private readonly IDevice _device;
        private ArrayElement _magnitudeElement;
        private ArrayElement _phaseElement;
        private Dictionary<string, ValueElement> _configurationMapping;
        private XnpDataTimestampSetter _dataTimestampSetter;
        public override string Name => StringTable.Get(43044);

         private readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger(StringTable.Get(46905));
        /// <summary>
        /// Pairs each entity with the value from GetAmplitudeConversionOffset, so the offset is
        /// computed once per entity rather than once per packet.
        /// </summary>
        public Dictionary<uint, (XmxSpectrumDataEntity Entity, float Offset)> EntityReferences { get; } = new Dictionary<uint, (XmxSpectrumDataEntity, float)>();

        public SpectrumPacketParser(IDevice device)
        {
            _device = device;
            // Activation is tested as a flag: an entity counts as active if the Active bit is set,
            // whatever other bits are set too. For example, Active combined with another flag
            // still passes.
            foreach (var entity in device.GetEntities<XmxSpectrumDataEntity>().Values.Where(w => w.MeasurementMode == XmxMeasurementMode.Principal && ((w.ActivationState & ActivationState.Active) == ActivationState.Active)))
            {
                // A second entity with the same device reference makes Add throw
                // ArgumentException.
                EntityReferences.Add(XmxDeviceReference.GetReferenceOnDevice(entity), (entity, GetAmplitudeConversionOffset(entity)));
            }
        }

        public void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter)
        {
            // The description goes to the base class first; the Parser lookups below come after
            // it.
            base.Initialize(packetDescription);
            _dataTimestampSetter = dataTimestampSetter;

            try
            {
                // Unlike the element lookups' placement in the multi-channel parser, a failure
                // here falls under the catch and is wrapped in FormatException.
                _magnitudeElement = Parser.GetDataBlockArrayElement(StringTable.Get(46960));
                _phaseElement = Parser.GetDataBlockArrayElement(StringTable.Get(46914));
                // Holds 19 entries: three from the magnitude and phase references, then 16 named
                // fields. Duplicate names throw from Add and are wrapped like any other failure
                // here.
                _configurationMapping = new Dictionary<string, ValueElement>
                {
                    { _magnitudeElement.OffsetRef, Parser.GetDataBlockValueElement(_magnitudeElement.OffsetRef) },
                    { _magnitudeElement.SizeRef, Parser.GetDataBlockValueElement(_magnitudeElement.SizeRef) },
                    { _phaseElement.OffsetRef, Parser.GetDataBlockValueElement(_phaseElement.OffsetRef) },
                    { StringTable.Get(46920), Parser.GetDataBlockValueElement(StringTable.Get(46920)) },
                    { StringTable.Get(46930), Parser.GetDataBlockValueElement(StringTable.Get(46930)) },
                    { StringTable.Get(47013), Parser.GetDataBlockValueElement(StringTable.Get(47013)) },
                    { StringTable.Get(47017), Parser.GetDataBlockValueElement(StringTable.Get(47017)) },
                    { StringTable.Get(46976), Parser.GetDataBlockValueElement(StringTable.Get(46976)) },
                    { StringTable.Get(47092), Parser.GetDataBlockValueElement(StringTable.Get(47092)) },
                    { StringTable.Get(48635), Parser.GetDataBlockValueElement(StringTable.Get(48635)) },
                    { StringTable.Get(48594), Parser.GetDataBlockValueElement(StringTable.Get(48594)) },
                    { StringTable.Get(48686), Parser.GetDataBlockValueElement(StringTable.Get(48686)) },
                    { StringTable.Get(48694), Parser.GetDataBlockValueElement(StringTable.Get(48694)) },
                    { StringTable.Get(48700), Parser.GetDataBlockValueElement(StringTable.Get(48700)) },
                    { StringTable.Get(48723), Parser.GetDataBlockValueElement(StringTable.Get(48723)) },
                    { StringTable.Get(48830), Parser.GetDataBlockValueElement(StringTable.Get(48830)) },
                    { StringTable.Get(48844), Parser.GetDataBlockValueElement(StringTable.Get(48844)) },
                    { StringTable.Get(50478), Parser.GetDataBlockValueElement(StringTable.Get(50478)) },
                    { StringTable.Get(50493), Parser.GetDataBlockValueElement(StringTable.Get(50493)) }
                };
            }
            catch (Exception e) when (!ExceptionHelper.IsUnwrappable(e))
            {
                // Only exceptions that ExceptionHelper.IsUnwrappable rejects are wrapped; the
                // original becomes the inner exception.
                throw new FormatException(StringTable.Get(50450), e);
            }
        }

        /// <summary>
        /// Delegates to GetTimestamp; it needs Initialize to have built _configurationMapping.
        /// </summary>
        public DateTime GetItemTimestamp(XnpSectionCollection sectionCollection)
        {
            return GetTimestamp(sectionCollection);
        }

        /// <summary>
        /// Each field is found through its ValueElement: Section picks the byte array from the
        /// collection, and DataSizeOffset is the byte index the read starts at.
        /// </summary>
        private DateTime GetTimestamp(
        XnpSectionCollection sectionCollection)
        {
            var timestampsEl = _configurationMapping[StringTable.Get(50160)];
            // BitConverter.ToUInt32 uses the machine's byte order and needs four bytes from the
            // offset onward, or it throws.
            var timestampsS = BitConverter.ToUInt32(sectionCollection[timestampsEl.Section].Data, timestampsEl.DataSizeOffset);

            var timestampsEl2 = _configurationMapping[StringTable.Get(52267)];
            var timestampsNs = BitConverter.ToUInt32(sectionCollection[timestampsEl2.Section].Data, timestampsEl2.DataSizeOffset);

            // The two counts stay separate until here, and XnpDateTimeExtensions.Create does the
            // combining.
            return XnpDateTimeExtensions.Create(timestampsS, timestampsNs);
        }
    }
}
