/*
 * Reads the capture time of multi-channel spectrum packets and holds the device entities those
 * packets can belong to. The constructor keys qualifying entities by their on-device reference.
 * Initialize must run before any timestamp is read: it resolves the magnitude and phase array
 * elements and builds the name-to-element map that GetTimestamp uses. Each timestamp is read as
 * two unsigned 32-bit values, seconds and nanoseconds, from the packet's sections and combined
 * into a DateTime.
 */
namespace ch.AlraBex.Lantaria.Vm600.Driver.CommandProcessing.GetSpectrumCommandProcessors
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using IDevice = ch.AlraBex.Lantaria.Common.Configuration.Hardware.IDevice;
    using ExceptionHelper = ch.AlraBex.Lantaria.ExceptionHelper;
    using IXmxMultiChannelSpectrumDataEntity = ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.IXmxMultiChannelSpectrumDataEntity;
    using XmxDeviceReference = ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.SerializationForDevice.XmxDeviceReference;
    using XmxMeasurementMode = ch.AlraBex.Lantaria.Vm600.Xmx.XmxMeasurementMode;
    using XmxConfigIdValidator = ch.AlraBex.Lantaria.Vm600.Xnp.Xmx.PacketDescription.XmxConfigIdValidator;
    using ArrayElement = ch.AlraBex.Lantaria.Xnp.ArrayElement;
    using XnpDataTimestampSetter = ch.AlraBex.Lantaria.Xnp.DeviceDriver.XnpDataTimestampSetter;
    using ValueElement = ch.AlraBex.Lantaria.Xnp.ValueElement;
    using XnpDateTimeExtensions = ch.AlraBex.Lantaria.Xnp.V2.DateTimeExtensions;
    using XnpSectionCollection = ch.AlraBex.Lantaria.Xnp.XnpSectionCollection;

    /// <summary>
    /// Inherits Initialize(string) and the Parser that resolves named data-block elements.
    /// </summary>
    internal class MultiChannelSpectrumPacketParser : XmxConfigIdValidator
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
        /// <summary>
        /// Set in Initialize; the names in their OffsetRef and SizeRef become keys of
        /// _configurationMapping.
        /// </summary>
        private ArrayElement _magnitudeElement;
        private ArrayElement _phaseElement;
        /// <summary>
        /// Maps element names to their resolved value elements, so each field's section and byte
        /// offset is looked up once rather than on every packet. Null until Initialize runs.
        /// </summary>
        private Dictionary<string, ValueElement> _configurationMapping;
        private XnpDataTimestampSetter _dataTimestampSetter;
        public override string Name => StringTable.Get(44870);

        private readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger(StringTable.Get(44982));
        /// <summary>
        /// Keyed by the reference returned by XmxDeviceReference.GetReferenceOnDevice; filled once,
        /// in the constructor.
        /// </summary>
        public Dictionary<uint, IXmxMultiChannelSpectrumDataEntity> EntityReferences { get; } = new Dictionary<uint, IXmxMultiChannelSpectrumDataEntity>();

        public MultiChannelSpectrumPacketParser(IDevice device)
        {
            // An entity is taken only if its measurement mode is Principal and both
            // IsDataProducedByCard and IsActive are true.
            foreach (var entity in device.GetEntities<IXmxMultiChannelSpectrumDataEntity>().Values.Where(e => e.MeasurementMode == XmxMeasurementMode.Principal && e.IsDataProducedByCard && e.IsActive))
            {
                // Dictionary.Add throws ArgumentException if two entities share a reference, so
                // construction fails rather than dropping one.
                EntityReferences.Add(XmxDeviceReference.GetReferenceOnDevice(entity), entity);
            }
        }

        /// <summary>
        /// Must run before GetItemTimestamp; otherwise _configurationMapping is null and the lookup
        /// throws NullReferenceException.
        /// </summary>
        public void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter)
        {
            // The base class receives the packet description before Parser is asked for any
            // element.
            base.Initialize(packetDescription);
            _dataTimestampSetter = dataTimestampSetter;
            // These two lookups are outside the try block, so their exceptions propagate as thrown
            // and are not wrapped in FormatException.
            _magnitudeElement = Parser.GetDataBlockArrayElement(StringTable.Get(46834));
            _phaseElement = Parser.GetDataBlockArrayElement(StringTable.Get(46889));

            try
            {
                // Holds 23 entries: the magnitude offset and size references, the phase offset
                // reference, and 20 further named fields. The collection initializer calls Add, so
                // a repeated name throws ArgumentException, which the catch below wraps.
                _configurationMapping = new Dictionary<string, ValueElement>
                {
                    { _magnitudeElement.OffsetRef, Parser.GetDataBlockValueElement(_magnitudeElement.OffsetRef) },
                    { _magnitudeElement.SizeRef, Parser.GetDataBlockValueElement(_magnitudeElement.SizeRef) },
                    { _phaseElement.OffsetRef, Parser.GetDataBlockValueElement(_phaseElement.OffsetRef) },
                    { StringTable.Get(48204), Parser.GetDataBlockValueElement(StringTable.Get(48204)) },
                    { StringTable.Get(48214), Parser.GetDataBlockValueElement(StringTable.Get(48214)) },
                    { StringTable.Get(48217), Parser.GetDataBlockValueElement(StringTable.Get(48217)) },
                    { StringTable.Get(48257), Parser.GetDataBlockValueElement(StringTable.Get(48257)) },
                    { StringTable.Get(48751), Parser.GetDataBlockValueElement(StringTable.Get(48751)) },
                    { StringTable.Get(48712), Parser.GetDataBlockValueElement(StringTable.Get(48712)) },
                    { StringTable.Get(48800), Parser.GetDataBlockValueElement(StringTable.Get(48800)) },
                    { StringTable.Get(48809), Parser.GetDataBlockValueElement(StringTable.Get(48809)) },
                    { StringTable.Get(48775), Parser.GetDataBlockValueElement(StringTable.Get(48775)) },
                    { StringTable.Get(48843), Parser.GetDataBlockValueElement(StringTable.Get(48843)) },
                    { StringTable.Get(48948), Parser.GetDataBlockValueElement(StringTable.Get(48948)) },
                    { StringTable.Get(48959), Parser.GetDataBlockValueElement(StringTable.Get(48959)) },
                    { StringTable.Get(48902), Parser.GetDataBlockValueElement(StringTable.Get(48902)) },
                    { StringTable.Get(48917), Parser.GetDataBlockValueElement(StringTable.Get(48917)) },
                    { StringTable.Get(49074), Parser.GetDataBlockValueElement(StringTable.Get(49074)) },
                    { StringTable.Get(49054), Parser.GetDataBlockValueElement(StringTable.Get(49054)) },
                    { StringTable.Get(49120), Parser.GetDataBlockValueElement(StringTable.Get(49120)) },
                    { StringTable.Get(49148), Parser.GetDataBlockValueElement(StringTable.Get(49148)) },
                    { StringTable.Get(47130), Parser.GetDataBlockValueElement(StringTable.Get(47130)) },
                    { StringTable.Get(47717), Parser.GetDataBlockValueElement(StringTable.Get(47717)) }
                };
            }
            catch (Exception e) when (!ExceptionHelper.IsUnwrappable(e))
            {
                // Exceptions for which ExceptionHelper.IsUnwrappable returns true skip this filter
                // and propagate unchanged; all others become a FormatException that keeps the
                // original as its inner exception.
                throw new FormatException(StringTable.Get(47801), e);
            }
        }

        public DateTime GetItemTimestamp(XnpSectionCollection sectionCollection)
        {
            return GetTimestamp(sectionCollection);
        }

    /// <summary>
    /// Both lookups use the dictionary indexer, so a name absent from the map throws
    /// KeyNotFoundException.
    /// </summary>
    private DateTime GetTimestamp(XnpSectionCollection sectionCollection)
    {
      var timestampsEl = _configurationMapping[StringTable.Get(58442)];
      // Reads four bytes starting at DataSizeOffset in the chosen section, in the machine's byte
      // order. With offset 8, bytes 8 to 11 are read; on a little-endian machine, bytes 01 00 00
      // 00 give 1. Fewer than four bytes past the offset throws.
      var timestampsS = BitConverter.ToUInt32(sectionCollection[timestampsEl.Section].Data, timestampsEl.DataSizeOffset);

      var timestampsEl2 = _configurationMapping[StringTable.Get(58543)];
      var timestampsNs = BitConverter.ToUInt32(sectionCollection[timestampsEl2.Section].Data, timestampsEl2.DataSizeOffset);

      // The whole-second count and the nanosecond count are passed separately, and the DateTime
      // comes from XnpDateTimeExtensions.Create.
      return XnpDateTimeExtensions.Create(timestampsS, timestampsNs);
    }
    }
}
