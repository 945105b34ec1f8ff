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

namespace ch.AlraBex.Lantaria.Dms.Driver
{
    /// <summary>
    /// WaveformDataParser class.
    /// </summary>
    internal partial class WaveformDataParser : DataParser, IXnpDynamicDataParser
    {
        #region Private constants

        private const string REFERENCE = "Reference";
        private const string TIMESTAMP_S = "TimestampS";
        private const string TIMESTAMP_NS = "TimestampNs";
        private const string TACHO_TIMESTAMP_S = "TachoTimestampS";
        private const string TACHO_TIMESTAMP_NS = "TachoTimestampNs";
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

        #endregion
        #region Private fields

        /// <summary>
        /// LANTARIA Logger.
        /// </summary>
        private readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(12214));

        /// <summary>
        /// Device.
        /// </summary>
        private readonly IDevice _device;

        /// <summary>
        /// Indicates initialization of data parser.
        /// </summary>
        private bool _initialized;

        /// <summary>
        /// Fields definition.
        /// </summary>
        private ArrayElement _waveformElement;

        /// <summary>
        /// Associates mapping reference on device  with computed id of entity.
        /// </summary>
        private Dictionary<string, ValueElement> _configurationMapping;

        /// <summary>
        /// Class used to set local timestamps.
        /// </summary>
        private XnpDataTimestampSetter _dataTimestampSetter;

        #endregion
        #region IDataParser

        /// <summary>
        /// Keyed by the first reference the device reports for each active standard waveform
        /// entity. The value pairs the entity with the amplitude offset applied to its samples.
        /// CreateItem rejects any record whose reference is not a key here.
        /// </summary>
        public Dictionary<uint, (IDynamicDataEntity, float)> EntityReferences { get; } = new Dictionary<uint, (IDynamicDataEntity, float)>();

        #endregion

        #region Public

        /// <summary>
        /// Constructor.
        /// </summary>
        public WaveformDataParser(IDevice device, int configId) : base(configId)
        {
            _device = device;
            // Mapping entity id  of entity with reference on device.
            foreach (IDmsWaveformDataEntity waveformEntity in device.GetEntities<IDmsWaveformDataEntity>().Values.Where(e => e.IsActive && e is IStandardWaveformDataEntity))
            {
                // Add throws on a duplicate key, so two active entities that report the same first
                // reference make construction fail. Only element [0] of the device reference is
                // used.
                EntityReferences.Add(DeviceReference.GetReferenceOnDevice(waveformEntity)[0], (waveformEntity, GetAmplitudeConversionOffset(waveformEntity)));
            }
        }

        /// <summary>
        /// Initialized dedicated data parser.
        /// </summary>
        /// <param name="packetDescription">Packet description.</param>
        /// <param name="dataTimestampSetter">Data timestamp setter.</param>
        public void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter)
        {
            // The base parser must be initialized from the packet description first, because the
            // element lookups below read through Parser.
            base.Initialize(packetDescription);
            _dataTimestampSetter = dataTimestampSetter;
            try
            {
                ////                <Element Type = "Array" VarRef="Waveform" DataType="Float32" FieldAlignment="4" MemberObjectSize="4" Ref="Offset" MaxElements="51201"/>
                _waveformElement = Parser.GetDataBlockArrayElement(global::StringTable.Get(11276));

                // Entity references.
                //    <Element Type = "Value" DataType="UInt32" FieldAlignment="4" MemberObjectSize="4" Ref="DataLength"/>
                //    <Element Type = "Value" DataType="UInt32" FieldAlignment="4" MemberObjectSize="4" Ref="Reference"/>
                //    <Element Type = "Value" DataType="UInt32" FieldAlignment="4" MemberObjectSize="4" Ref="TimestampS"/>
                //    <Element Type = "Value" DataType="UInt32" FieldAlignment="4" MemberObjectSize="4" Ref="TimestampNs"/>
GenericDataParser parser = Parser;
            // Every field the getters read is resolved once here, so a field missing from the
            // packet description fails at initialization rather than on each record. The
            // dictionary initializer throws on a duplicate key, so OffsetRef and SizeRef must
            // differ from each other and from the named fields.
            _configurationMapping = new Dictionary<string, ValueElement> { { _waveformElement.OffsetRef, parser.GetDataBlockValueElement(_waveformElement.OffsetRef) }, 
    { _waveformElement.SizeRef, parser.GetDataBlockValueElement(_waveformElement.SizeRef) }, 
    { global::StringTable.Get(11269), parser.GetDataBlockValueElement(global::StringTable.Get(11269)) }, 
    { global::StringTable.Get(11283), parser.GetDataBlockValueElement(global::StringTable.Get(11283)) }, 
    { global::StringTable.Get(11310), parser.GetDataBlockValueElement(global::StringTable.Get(11310)) }, 
    { global::StringTable.Get(11389), parser.GetDataBlockValueElement(global::StringTable.Get(11389)) }, 
    { global::StringTable.Get(11487), parser.GetDataBlockValueElement(global::StringTable.Get(11487)) }, 
    { global::StringTable.Get(11692), parser.GetDataBlockValueElement(global::StringTable.Get(11692)) }, 
    { global::StringTable.Get(13878), parser.GetDataBlockValueElement(global::StringTable.Get(13878)) }, 
    { global::StringTable.Get(13918), parser.GetDataBlockValueElement(global::StringTable.Get(13918)) }, 
    { global::StringTable.Get(13948), parser.GetDataBlockValueElement(global::StringTable.Get(13948)) }, 
    { global::StringTable.Get(12816), parser.GetDataBlockValueElement(global::StringTable.Get(12816)) }, 
    { global::StringTable.Get(12842), parser.GetDataBlockValueElement(global::StringTable.Get(12842)) }, 
    { global::StringTable.Get(12922), parser.GetDataBlockValueElement(global::StringTable.Get(12922)) }, 
    { global::StringTable.Get(12925), parser.GetDataBlockValueElement(global::StringTable.Get(12925)) }, 
    { global::StringTable.Get(12919), parser.GetDataBlockValueElement(global::StringTable.Get(12919)) }, 
    { global::StringTable.Get(16197), parser.GetDataBlockValueElement(global::StringTable.Get(16197)) }, 
    { global::StringTable.Get(16322), parser.GetDataBlockValueElement(global::StringTable.Get(16322)) }, 
    { global::StringTable.Get(16357), parser.GetDataBlockValueElement(global::StringTable.Get(16357)) } };

            }
            catch (Exception exception) when (!exception.IsUnwrappable())
            {
                // Any lookup failure is rewrapped as a FormatException with the cause kept as the
                // inner exception. Exceptions for which IsUnwrappable is true pass through
                // unchanged. In either case _initialized stays false.
                throw new FormatException(global::StringTable.Get(15370), exception);
            }

            // Update flag.
            _initialized = true;
        }

        /// <summary>
        /// Gets item timestamp to be used to identify data item in queue.
        /// </summary>
        /// <param name="sectionCollection">Section collection produced by parser.</param>
        /// <returns>Timestamp to be set.</returns>
        public XnpDateTime GetItemTimestamp(XnpSectionCollection sectionCollection)
        {
            // The timestamp is read from the same seconds and nanoseconds fields that CreateItem
            // uses, but no offset is applied. This value is the raw device time.
            CheckInitialization();
            return GetTimestamp(sectionCollection);
        }

        /// <summary>
        /// Converts a set of sections into one or several Data items.
        /// </summary>
        /// <param name="sectionCollection">Section collection produced by parser.</param>
        /// <param name="deviceToServerConversionOffset"> Offset between device and server.</param>
        /// <returns>Dynamic Data item corresponding to the given raw data.</returns>
        public ILantariaDynamicDataItem CreateItem(XnpSectionCollection sectionCollection, TimeSpan deviceToServerConversionOffset)
        {
            // Both checks run before any field is read. An uninitialized parser or a record from
            // another configuration is rejected before the mapping is used.
            CheckInitialization();
            CheckDataConfigId(sectionCollection);
            var referenceConfig = _configurationMapping[global::StringTable.Get(15430)];
            // The reference is read as an unsigned 32-bit value at the mapped offset, with
            // BitConverter byte order. It must match a key added in the constructor.
            var id = BitConverter.ToUInt32(sectionCollection[referenceConfig.Section].Data, referenceConfig.DataSizeOffset);
            if (!EntityReferences.ContainsKey(id))
            {
                // Somehow, the DMS returns the DataId in the Event/Dynamic data instead of one of the entities ID
                throw new ArgumentException(global::StringTable.Get(15463), global::StringTable.Get(15520));
            }

            var entityReference = EntityReferences[id];
            var entity = entityReference.Item1;
            var amplitudeConversionOffset = entityReference.Item2;

            // Get parameters from parser and compute.
            var samples = GetData(sectionCollection, amplitudeConversionOffset);
            // A negative speed is only kept as valid when it equals -1, as the warnings below
            // show.
            var startSpeed = GetStartSpeed(sectionCollection);
            var endSpeed = GetEndSpeed(sectionCollection);
            // A speed of -1 makes speedSync false without being logged. Speed sync also needs a
            // speed reference on the entity.
            var speedSync = (entity.SpeedReference != null) && (startSpeed >= 0) && (endSpeed >= 0);
            var pointCountPerRotation = GetPointCountPerRotation(sectionCollection);
            var startSamplingFrequency = GetStartSamplingFrequency(sectionCollection);
            var endSamplingFrequency = GetEndSamplingFrequency(sectionCollection);
            var startDc = GetStartDc(sectionCollection);
            var endDc = GetEndDc(sectionCollection);
            var startCmv = GetStartCmv(sectionCollection);
            var endCmv = GetEndCmv(sectionCollection);
            var startDeltaTime = GetStartDeltaTime(sectionCollection);
            var endDeltaTime = GetEndDeltaTime(sectionCollection);
            var flags = (DmsDataFlags)GetFlags(sectionCollection);
            var tachoTimestamp = GetTachoTimestamp(sectionCollection);

            // Equals(-1) compares the float exactly. A speed of -1 is silent, while any other
            // negative value such as -0.5 logs a warning and is still passed on to the item.
            if (!startSpeed.Equals(-1) && (startSpeed < 0))
            {
                _logger.Warning(global::StringTable.Get(15542), _device.Name, startSpeed, flags);
            }

            if (!endSpeed.Equals(-1) && (endSpeed < 0))
            {
                _logger.Warning(global::StringTable.Get(15640), _device.Name, endSpeed, flags);
            }

            // Get timestamp and convert to local time.
            var originalTimestamp = GetTimestamp(sectionCollection);
            // Converts device time to server time using the offset supplied by the caller. The
            // trace below logs both values so they can be compared.
            var timestamp = _dataTimestampSetter.GetTimestamp(originalTimestamp.Time, deviceToServerConversionOffset);
            _logger.Trace(global::StringTable.Get(15724), originalTimestamp.Time, timestamp);

            // Convert to local time.
            var originalTachoTimestamp = tachoTimestamp;
            // The tacho timestamp is converted with the same setter and offset as the main
            // timestamp, so both reach the item on the same time base.
            var tachoTimestampLocalTime = _dataTimestampSetter.GetTimestamp(originalTachoTimestamp.Time, deviceToServerConversionOffset);

            // Sampling settings are derived only from the start sampling frequency. The end
            // frequency is stored on the item but does not affect this derivation.
            var samplingSettings = DmsSamplingSettings.GetSamplingSettings(pointCountPerRotation, startSamplingFrequency);

            // Create item.
            return new DmsWaveformDataItem((IDmsWaveformDataEntity)entity, timestamp, samples, samplingSettings, speedSync, startSpeed, endSpeed,
                startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDc, endDc, startCmv, endCmv, flags, pointCountPerRotation, tachoTimestampLocalTime);
        }

        #endregion

        #region Private

        /// <summary>
        /// Validate state.
        /// </summary>
        private void CheckInitialization()
        {
            // Initialize sets this flag only after every mapping lookup has succeeded.
            if (!_initialized)
            {
                throw new ApplicationException(global::StringTable.Get(15803));
            }
        }

        /// <summary>
        /// Gets timestamp.
        /// </summary>
        /// <param name="sectionCollection">Sections.</param>
        /// <returns>Timestamp.</returns>
        private XnpDateTime GetTimestamp(XnpSectionCollection sectionCollection)
        {
            // Get timestamp.
            var tsSConfig = _configurationMapping[global::StringTable.Get(14874)];
            // Seconds and nanoseconds are separate unsigned 32-bit fields that are combined below.
            // For example, 100 s and 500000000 ns gives 100.5 s of device time.
            var tsS = BitConverter.ToUInt32(sectionCollection[tsSConfig.Section].Data, tsSConfig.DataSizeOffset);
            var tsNsConfig = _configurationMapping[global::StringTable.Get(14865)];
            var tsNs = BitConverter.ToUInt32(sectionCollection[tsNsConfig.Section].Data, tsNsConfig.DataSizeOffset);
            return new XnpDateTime(tsS, tsNs);
        }

        /// <summary>
        /// Gets Tacho timestamp.
        /// </summary>
        /// <param name="sectionCollection">Sections.</param>
        /// <returns>Timestamp.</returns>
        private XnpDateTime GetTachoTimestamp(XnpSectionCollection sectionCollection)
        {
            // Get timestamp.
            var tsSConfig = _configurationMapping[global::StringTable.Get(14893)];
            // These fields are read like the main timestamp, but from the tacho seconds and
            // nanoseconds fields.
            var tsS = BitConverter.ToUInt32(sectionCollection[tsSConfig.Section].Data, tsSConfig.DataSizeOffset);
            var tsNsConfig = _configurationMapping[global::StringTable.Get(14909)];
            var tsNs = BitConverter.ToUInt32(sectionCollection[tsNsConfig.Section].Data, tsNsConfig.DataSizeOffset);
            return new XnpDateTime(tsS, tsNs);
        }

        /// <summary>
        /// Gets start speed [rev/s].
        /// </summary>
        /// <param name="sectionCollection">Sections.</param>
        /// <returns>Speed.</returns>
        private float GetStartSpeed(XnpSectionCollection sectionCollection)
        {
            var config = _configurationMapping[global::StringTable.Get(15086)];
            return BitConverter.ToSingle(sectionCollection[config.Section].Data, config.DataSizeOffset);
        }

        /// <summary>
        /// Gets end speed, rev/s.
        /// </summary>
        /// <param name="sectionCollection">Sections.</param>
        /// <returns>Speed.</returns>
        private float GetEndSpeed(XnpSectionCollection sectionCollection)
        {
            var config = _configurationMapping[global::StringTable.Get(15105)];
            return BitConverter.ToSingle(sectionCollection[config.Section].Data, config.DataSizeOffset);
        }

        /// <summary>
        /// Gets the point count per rotation.
        /// </summary>
        /// <param name="sectionCollection">Sections.</param>
        /// <returns>Points per rev.</returns>
        private int GetPointCountPerRotation(XnpSectionCollection sectionCollection)
        {
            var config = _configurationMapping[global::StringTable.Get(14416)];
            // Read as a signed 32-bit value, so a negative count from the device reaches the
            // sampling settings unchanged.
            return BitConverter.ToInt32(sectionCollection[config.Section].Data, config.DataSizeOffset);
        }

        /// <summary>
        /// Gets flags.
        /// </summary>
        /// <param name="sectionCollection">Sections.</param>
        /// <returns>Flags.</returns>
        private uint GetFlags(XnpSectionCollection sectionCollection)
        {
            var config = _configurationMapping[global::StringTable.Get(14435)];
            return BitConverter.ToUInt32(sectionCollection[config.Section].Data, config.DataSizeOffset);
        }

        /// <summary>
        /// Gets start sampling frequency.
        /// </summary>
        /// <param name="sectionCollection">Sections.</param>
        /// <returns>Frequency.</returns>
        private float GetStartSamplingFrequency(XnpSectionCollection sectionCollection)
        {
            var config = _configurationMapping[global::StringTable.Get(14437)];
            return BitConverter.ToSingle(sectionCollection[config.Section].Data, config.DataSizeOffset);
        }

        /// <summary>
        /// Gets end sampling frequency.
        /// </summary>
        /// <param name="sectionCollection">Sections.</param>
        /// <returns>Frequency.</returns>
        private float GetEndSamplingFrequency(XnpSectionCollection sectionCollection)
        {
            var config = _configurationMapping[global::StringTable.Get(14476)];
            return BitConverter.ToSingle(sectionCollection[config.Section].Data, config.DataSizeOffset);
        }

        /// <summary>
        /// Gets start DC.
        /// </summary>
        /// <param name="sectionCollection">Sections.</param>
        /// <returns>Value.</returns>
        private float GetStartDc(XnpSectionCollection sectionCollection)
        {
            var config = _configurationMapping[global::StringTable.Get(14481)];
            return BitConverter.ToSingle(sectionCollection[config.Section].Data, config.DataSizeOffset);
        }

        /// <summary>
        /// Gets start CMV.
        /// </summary>
        /// <param name="sectionCollection">Sections.</param>
        /// <returns>Value.</returns>
        private float GetStartCmv(XnpSectionCollection sectionCollection)
        {
            var config = _configurationMapping[global::StringTable.Get(14505)];
            return BitConverter.ToSingle(sectionCollection[config.Section].Data, config.DataSizeOffset);
        }

        /// <summary>
        /// Gets end CMV.
        /// </summary>
        /// <param name="sectionCollection">Sections.</param>
        /// <returns>Value.</returns>
        private float GetEndCmv(XnpSectionCollection sectionCollection)
        {
            var config = _configurationMapping[global::StringTable.Get(14502)];
            return BitConverter.ToSingle(sectionCollection[config.Section].Data, config.DataSizeOffset);
        }

        /// <summary>
        /// Gets end DC.
        /// </summary>
        /// <param name="sectionCollection">Sections.</param>
        /// <returns>Value.</returns>
        private float GetEndDc(XnpSectionCollection sectionCollection)
        {
            var config = _configurationMapping[global::StringTable.Get(14534)];
            return BitConverter.ToSingle(sectionCollection[config.Section].Data, config.DataSizeOffset);
        }

        /// <summary>
        /// Gets start delta time.
        /// </summary>
        /// <param name="sectionCollection">Sections.</param>
        /// <returns>Value.</returns>
        private TimeSpan GetStartDeltaTime(XnpSectionCollection sectionCollection)
        {
            var config = _configurationMapping[global::StringTable.Get(14564)];
            float deltaTime = BitConverter.ToSingle(sectionCollection[config.Section].Data, config.DataSizeOffset);

            // An infinite start delta time becomes zero. The end delta time below has the same
            // guard, and NaN is not caught here either.
            if (float.IsInfinity(deltaTime))
            {
                return TimeSpan.Zero;
            }
            else
            {
                return TimeSpanExtension.FromSecondsWithMaximumPrecision(deltaTime);
            }
        }

        /// <summary>
        /// Gets end delta time.
        /// </summary>
        /// <param name="sectionCollection">Sections.</param>
        /// <returns>Value.</returns>
        private TimeSpan GetEndDeltaTime(XnpSectionCollection sectionCollection)
        {
            var config = _configurationMapping[global::StringTable.Get(14583)];
            var deltaTime = BitConverter.ToSingle(sectionCollection[config.Section].Data, config.DataSizeOffset);
            // An infinite end delta time becomes zero, as for the start delta time.
            if (float.IsInfinity(deltaTime))
            {
                return TimeSpan.Zero;
            }

            return TimeSpanExtension.FromSecondsWithMaximumPrecision(deltaTime);
        }

        #endregion
    }
}
