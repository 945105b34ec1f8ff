/*
 * Turns extracted-data packets from one device into static data items (scalar, DC, vector,
 * frequency line and phasor). The constructor maps each on-device reference of the selected
 * entities to a pair of a data provider controller and an item builder, and adds placeholder
 * entries for the sensor OK check references of active processing blocks. Initialize must run
 * next: it stores the timestamp setter, resolves the timestamp elements and gets the processing
 * block layout for the packet description. CreateItems then reads the timestamp and, for each
 * output block, the value, severity, flags and optional speed, and hands them to that reference's
 * builder. Multi-part builders keep the parts they have received so far and return an item only
 * once every part is present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Xmc.V2;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using System.Diagnostics;
using ch.AlraBex.Lantaria.Xmc.AuxiliaryProcessing;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data;

namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    internal class XmcExtractedDataParser : AmplitudeOffsetValidatorBase
    {
        /// <summary>
        /// Value returned by Name; it also appears in the trace and error log messages written by
        /// CreateItems.
        /// </summary>
        const string NAME = "XMC Extracted Data Parser";
        /// <summary>
        /// Names of the two extracted-data elements that hold the packet timestamp as whole seconds
        /// and nanoseconds; Initialize looks them up and GetTimestamp reads them.
        /// </summary>
        const string TIMESTAMP_S = "TimestampS";
        const string TIMESTAMP_NS = "TimestampNs";

        static readonly Logger _logger = LoggerProvider.GetLogger(LogStrings.XMC_DRIVER);

        /// <summary>
        /// Set in Initialize; CreateItems uses it to turn the raw packet timestamp into the
        /// timestamp stamped on items.
        /// </summary>
        XnpDataTimestampSetter _dataTimestampSetter;

        ValueElement _timestampSElement;
        ValueElement _timestampNsElement;

        /// <summary>
        /// Layout of the processing blocks and their output blocks for the current packet
        /// description, set by Initialize and walked by CreateItems.
        /// </summary>
        IEnumerable<ProcessingBlockElement> _processingBlocks;

        readonly IDevice _device;

        public sealed override string Name
        {
            get
            {
                return NAME;
            }
        }
        /// <summary>
        /// Lists each real controller once. Placeholder entries and entities whose controller
        /// lookup failed have a null first element and are left out, and Distinct folds the
        /// references of a multi-part entity, which all share one tuple.
        /// </summary>
        public IEnumerable<IDataEntityController> DataEntityControllers
        {
            get
            {
                return this._staticDataEntityReference.Where(e => e.Value.Item1 != null).Select(e => e.Value.Item1).Distinct().ToArray();
            }
        }
        /// <summary>
        /// Keyed by on-device reference. A multi-part entity adds one key per reference, all
        /// pointing at the same tuple, so its builder sees every part. Sensor OK check references
        /// point at a shared tuple of two nulls, so CreateItems knows them but never builds items
        /// for them.
        /// </summary>
        readonly Dictionary<uint, Tuple<IDataProviderDataEntityController, ItemBuilder>> _staticDataEntityReference = new Dictionary<uint, Tuple<IDataProviderDataEntityController, ItemBuilder>>();

        /// <summary>
        /// Builds the reference dictionary once per device. Dictionary.Add throws on a duplicate
        /// reference, and that exception, like a NotSupportedException for an unknown entity type,
        /// is handled by the catch below.
        /// </summary>
        public XmcExtractedDataParser(IDevice device, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
        {
            this._device = device;

            try
            {
                // One instance is shared by every sensor OK check reference; its null controller
                // makes CreateItems skip those output blocks without logging an error.
                Tuple<IDataProviderDataEntityController, ItemBuilder> _placeholderTuple = new Tuple<IDataProviderDataEntityController, ItemBuilder>(null, null);

                // Only active tacho and dynamic processing blocks with the sensor OK check enabled
                // get a placeholder entry.
                foreach (XmcTachoProcessingBlock _processingBlock in device.GetProcessingBlocks<XmcTachoProcessingBlock>(pb => pb.IsActive && pb.SensorOkCheckEnabled))
                {
                    this._staticDataEntityReference.Add(DeviceReference.BuildProcessingBlockSensorOkCheckReference(_processingBlock), _placeholderTuple);
                }
                foreach (XmcDynamicProcessingBlock _processingBlock in device.GetProcessingBlocks<XmcDynamicProcessingBlock>(pb => pb.IsActive && pb.SensorOkCheckEnabled))
                {
                    this._staticDataEntityReference.Add(DeviceReference.BuildProcessingBlockSensorOkCheckReference(_processingBlock), _placeholderTuple);
                }

                // This selection must match the one in Initialize, so that every output block
                // found there has a builder in this dictionary. Only active entities measured in
                // AlraBexTM mode count.
                foreach (XmcStaticDataEntity _dataEntity in _device.GetEntities<XmcMachineStaticDataEntity>().Values.Union(_device.GetEntities<XmcSElteToEntity>().Values.Cast<XmcStaticDataEntity>()).Where(e => e.IsActive && e.MeasurementMode == XmcMeasurementMode.Principal).ToArray())
                {
                    // A scalar or DC entity has one reference, a vector or frequency line entity
                    // two (amplitude first), and a phasor entity three (amplitude, phase,
                    // frequency). The builder constructors check these counts and rely on this
                    // order.
                    uint[] _references = DeviceReference.GetReferenceOnDevice(_dataEntity);
                    // A single builder is made per entity before the loop, so all references of
                    // that entity share it and its stored partial values.
                    var _builder = GetEntityBuilder(_dataEntity, dataProviderEntityControllersProvider, _references);

                    foreach (uint _reference in _references)
                    {
                        this._staticDataEntityReference.Add(_reference, _builder);
                    }
                }
            }
            catch (Exception e)
            {
                // If IsUnwrappable returns false, the exception is wrapped in a FormatException
                // that keeps the original as its inner exception; otherwise the bare throw
                // rethrows it unchanged with its stack trace.
                if (!e.IsUnwrappable())
                {
                    throw new FormatException(ExceptionStrings.BASE_ADDRESS_NOT_IN_0_1_RANGE, e);
                }
                throw;
            }
        }

        /// <summary>
        /// Must be called before CreateItems or GetItemTimestamp, because it sets the timestamp
        /// setter, both timestamp elements and the processing block layout that those methods read.
        /// </summary>
        public void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter)
        {
            _dataTimestampSetter = dataTimestampSetter;

            // Base initialization runs before any use of Parser in this method.
            base.Initialize(packetDescription);

            _timestampSElement = this.Parser.GetExtractedDataValueElement(TIMESTAMP_S);
            _timestampNsElement = this.Parser.GetExtractedDataValueElement(TIMESTAMP_NS);

            // Maps each reference to its entity with the same entity selection as the constructor.
            // Add throws if two entities share a reference.
            Dictionary<uint, XmcStaticDataEntity> _dataEntityReference = new Dictionary<uint, XmcStaticDataEntity>();

            foreach (XmcStaticDataEntity _dataEntity in _device.GetEntities<XmcMachineStaticDataEntity>().Values.Union(_device.GetEntities<XmcSElteToEntity>().Values.Cast<XmcStaticDataEntity>()).Where(e => e.IsActive && e.MeasurementMode == XmcMeasurementMode.Principal).ToArray())
            {
                foreach (uint _reference in DeviceReference.GetReferenceOnDevice(_dataEntity))
                {
                    _dataEntityReference.Add(_reference, _dataEntity);
                }
            }

            // Only output blocks that this call returns are visited in CreateItems, so its result,
            // together with the constructor's dictionary, decides which references produce items.
            _processingBlocks = this.Parser.GetProcessingBlockElements(_dataEntityReference);
        }

        /// <summary>
        /// Reads only the raw packet timestamp, without the conversion that CreateItems applies.
        /// </summary>
        public DateTime GetItemTimestamp(XnpSectionCollection sectionCollection)
        {
            return this.GetTimestamp(sectionCollection);
        }

        /// <summary>
        /// Returns one list per packet. With allData false, entities whose controller is unused or
        /// whose update rate does not divide the converted timestamp are skipped. Multi-part
        /// entities yield an item only for the packet that completes them.
        /// </summary>
        public IEnumerable<XmcStaticDataItem> CreateItems(XnpSectionCollection sectionCollection, TimeSpan timestampConversionOffset, bool allData)
        {
            // The data configuration check comes before any data is read from the sections.
            this.CheckDataConfigId(sectionCollection);

            List<XmcStaticDataItem> _itemList = new List<XmcStaticDataItem>();

            DateTime _timestamp = this.GetTimestamp(sectionCollection);

            // Items carry the converted timestamp; the raw one is used only in the trace message.
            DateTime _convertedTimestamp = _dataTimestampSetter.GetTimestamp(_timestamp, timestampConversionOffset);

            _logger.Trace(string.Format(LogStrings.DRVR_BEFORE_AFTER_TS_CONV, Name, _timestamp, _convertedTimestamp));

            foreach (ProcessingBlockElement _processingBlockElement in _processingBlocks)
            {
                foreach (OutputBlockElement _outputBlockElement in _processingBlockElement.OutputBlocks)
                {
                    Tuple<IDataProviderDataEntityController, ItemBuilder> _entityBuilder;
                    // A reference missing from the constructor's dictionary is logged as an error
                    // and skipped, and the remaining output blocks are still processed.
                    if (_staticDataEntityReference.TryGetValue(_outputBlockElement.Reference, out _entityBuilder))
                    {
                        // A null controller marks either a sensor OK check placeholder or an
                        // entity whose controller lookup failed; both are skipped without a
                        // message.
                        if (_entityBuilder.Item1 != null)
                        {
                            // With allData true, every known reference is decoded whatever its
                            // usage or update rate.
                            if (!allData)
                            {
                                // Skipping unused controllers also skips the remaining parts of a
                                // multi-part entity, since all of its references share the same
                                // controller.
                                if (!_entityBuilder.Item1.IsUsed)
                                {
                                    continue;
                                }

                                // Holds ticks (100 ns units) of the converted timestamp, not
                                // milliseconds.
                                long _fullMilliseconds = _convertedTimestamp.Ticks;
                                TimeSpan _driverSupportedUpdateRate = _entityBuilder.Item1.GetDriverSupportedUpdateRate();

                                // Keeps only timestamps on a multiple of the driver supported
                                // update rate. With a rate of 1 s (10,000,000 ticks), 12:00:01.000
                                // passes, while 12:00:01.500 leaves a remainder of 5,000,000 and
                                // is skipped. A zero rate would throw DivideByZeroException.
                                if ((_fullMilliseconds % _driverSupportedUpdateRate.Ticks) != 0)
                                {
                                    continue;
                                }
                            }

                            // Value, severity and flags are each read at their own section and
                            // byte offset. BitConverter decodes in the byte order of the running
                            // machine.
                            float _value = BitConverter.ToSingle(sectionCollection[_outputBlockElement.Value.Section].Data, _outputBlockElement.Value.DataSizeOffset);
                            uint _severity = BitConverter.ToUInt32(sectionCollection[_outputBlockElement.Severity.Section].Data, _outputBlockElement.Severity.DataSizeOffset);
                            XmcDataFlags _flags = (XmcDataFlags)BitConverter.ToUInt32(sectionCollection[_outputBlockElement.Flags.Section].Data, _outputBlockElement.Flags.DataSizeOffset);

                            // The speed stays null when the output block defines no speed element.
                            float? _speedValue = null;
                            if (_outputBlockElement.SpeedValue != null)
                            {
                                _speedValue = BitConverter.ToSingle(sectionCollection[_outputBlockElement.SpeedValue.Section].Data, _outputBlockElement.SpeedValue.DataSizeOffset);
                            }

                            // Uses the same tuple found by TryGetValue above. Multi-part builders
                            // return null until the last missing part arrives.
                            XmcStaticDataItem _item = _staticDataEntityReference[_outputBlockElement.Reference].Item2.CreateItem(_outputBlockElement.Reference, _convertedTimestamp, _value, _flags, (SeverityLevel)_severity, _speedValue);

                            if (_item != null)
                            {
                                _itemList.Add(_item);
                            }
                        }
                    }
                    else
                    {
                        // The output block layout and the constructor's dictionary disagree on
                        // this reference.
                        _logger.Error(string.Format(LogStrings.DRVR_OUTPUT_BLOCKS_NOT_CONTAINED, Name, _device.Name, _outputBlockElement.Reference));
                    }
                }
            }

            return _itemList;
        }
        /// <summary>
        /// Chooses the builder type from the entity's runtime type and pairs it with the entity's
        /// controller. A failed controller lookup is only logged, so the pair then holds a null
        /// controller, and CreateItems and DataEntityControllers ignore it.
        /// </summary>
        static Tuple<IDataProviderDataEntityController, ItemBuilder> GetEntityBuilder(XmcStaticDataEntity entity, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider, uint[] references)
        {
            Tuple<IDataProviderDataEntityController, ItemBuilder> _entityBuilder;
            
            XmcMachineScalarDataEntity _scalarEntity = entity as XmcMachineScalarDataEntity;

            IDataProviderDataEntityController _dataProviderDataEntityController;
            if (!dataProviderEntityControllersProvider.TryGetEntityController(entity.Identifier, out _dataProviderDataEntityController))
            {
                _logger.Error(LogStrings.DRVR_DATA_ENTTITY_CONTROLLER_CREATION_FAILED + entity.Name);
            }

            // Machine scalar entities are handled before the type switch because they can get
            // either a DC or a plain scalar builder.
            if (_scalarEntity != null)
            {
                ItemBuilder _builder;

                // DcItemBuilder needs both conditions; its constructor throws
                // NotSupportedException otherwise, so this test must match the checks made there.
                if (_scalarEntity.Extraction is XmcDcExtraction && _scalarEntity.Extraction.ProcessingBlock is XmcDynamicProcessingBlock)
                {
                    _builder = new DcItemBuilder(_scalarEntity, references);
                }
                else
                {
                    _builder = new ScalarItemBuilder(_scalarEntity, references);
                }

                _entityBuilder = new Tuple<IDataProviderDataEntityController, ItemBuilder>(_dataProviderDataEntityController, _builder);
            }
            else
            {
                // Type patterns select the multi-part builders; each builder constructor checks
                // the number of references it gets.
                switch (entity)
                {
                    case XmcMachineVectorDataEntity _vectorEntity:
                        _entityBuilder = new Tuple<IDataProviderDataEntityController, ItemBuilder>(_dataProviderDataEntityController, new VectorItemBuilder(_vectorEntity, references));
                        break;

                    case XmcMachineFrequencyLineDataEntity _frequencyLineEntity:
                        _entityBuilder = new Tuple<IDataProviderDataEntityController, ItemBuilder>(_dataProviderDataEntityController, new FrequencyLineItemBuilder(_frequencyLineEntity, references));
                        break;

                    case XmcMachinePhasorDataEntity _phasorEntity:
                        _entityBuilder = new Tuple<IDataProviderDataEntityController, ItemBuilder>(_dataProviderDataEntityController, new PhasorItemBuilder(_phasorEntity, references));
                        break;

                    case XmcSElteToEntity _machineScalarDataEntity:
                        _entityBuilder = new Tuple<IDataProviderDataEntityController, ItemBuilder>(_dataProviderDataEntityController, new ScalarItemBuilder(_machineScalarDataEntity, references));
                        break;

                    // Any other entity type stops construction; the constructor's catch then
                    // handles the exception.
                    default:
                        throw new NotSupportedException();
                }
            }

            return _entityBuilder;
        }
        /// <summary>
        /// Reads both timestamp parts as unsigned 32-bit values from their own sections and
        /// offsets; both elements must have been resolved by Initialize first.
        /// </summary>
        DateTime GetTimestamp(XnpSectionCollection sectionCollection)
        {
            uint _secondsPart = BitConverter.ToUInt32(sectionCollection[_timestampSElement.Section].Data, _timestampSElement.DataSizeOffset);
            uint _nanoSecondsPart = BitConverter.ToUInt32(sectionCollection[_timestampNsElement.Section].Data, _timestampNsElement.DataSizeOffset);

            return DateTimeExtensions.Create(_secondsPart, _nanoSecondsPart);
        }

        /// <summary>
        /// Base for the per-entity builders: applies the amplitude conversion offset to finite
        /// values and masks severity when the entity has no active fixed limits alarm.
        /// </summary>
        private abstract class ItemBuilder
        {
            /// <summary>
            /// Only this base class reads the offset, through GetValue; derived builders can
            /// overwrite it, as DcItemBuilder does for electrical values.
            /// </summary>
            protected float AmplitudeConversionOffset
            {
                private get;
                set;
            }

            /// <summary>
            /// Captured once at construction, so later changes to the entity's alarm setting do not
            /// affect this builder.
            /// </summary>
            private readonly bool _hasFixedLimitsAlarm;

            protected ItemBuilder(IXmcStaticDataEntity staticDataEntity)
            {
                _hasFixedLimitsAlarm = staticDataEntity.FixedLimitsAlarm != null && staticDataEntity.FixedLimitsAlarm.IsActive;
                AmplitudeConversionOffset = GetAmplitudeConversionOffset(staticDataEntity);
            }

            /// <summary>
            /// Returns null for NaN or infinite input, so that reading becomes a null value in the
            /// item. Otherwise it adds the offset: with an offset of 0.5, an input of 2.0 becomes
            /// 2.5.
            /// </summary>
            protected float? GetValue(float? value)
            {
                if (value != null)
                {
                    if (float.IsInfinity(value.Value) || float.IsNaN(value.Value))
                    {
                        return null;
                    }
                    else
                    {
                        value = value + AmplitudeConversionOffset;
                    }
                }

                return value;
            }

            /// <summary>
            /// Compares severities by their byte value and returns the highest. With no arguments
            /// the result is the level whose value is 0.
            /// </summary>
            protected static SeverityLevel Max(params SeverityLevel[] severities)
            {
                byte _level = 0;

                foreach (SeverityLevel _severity in severities)
                {
                    _level = Math.Max(_level, (byte)_severity);
                }

                return (SeverityLevel)_level;
            }

            /// <summary>
            /// Severity is kept only when the entity has an active fixed limits alarm; otherwise
            /// every item gets NotApplicable, whatever the device reported.
            /// </summary>
            protected SeverityLevel GetSeverityLevel(SeverityLevel level)
            {
                if (!_hasFixedLimitsAlarm)
                {
                    return SeverityLevel.NotApplicable;
                }
                else
                {
                    return level;
                }
            }

            /// <summary>
            /// Called once per output block reference. It returns an item, or null while a
            /// multi-part value is still incomplete.
            /// </summary>
            public abstract XmcStaticDataItem CreateItem(uint reference, DateTime timeStamp, float value, XmcDataFlags flags, SeverityLevel severity, float? speed);
        }

        /// <summary>
        /// Holds one received part of a multi-part value: its converted value, which is null for a
        /// NaN or infinite reading, and its reported severity.
        /// </summary>
        private class PartialValue
        {
            public float? Value { get; }
            public SeverityLevel Severity { get; }

            public PartialValue(float? value, SeverityLevel severity)
            {
                Value = value;
                Severity = severity;
            }
        }

        /// <summary>
        /// Builds one scalar item per call, since the entity has exactly one reference.
        /// </summary>
        private class ScalarItemBuilder : ItemBuilder
        {
            readonly IXmcScalarDataEntity _entity;

            readonly uint _reference;

            public ScalarItemBuilder(IXmcScalarDataEntity entity, uint[] references)
                : base(entity)
            {
                if (references == null)
                {
                    throw new ArgumentNullException(ExceptionStrings.DRIVER_SCALAR_BUILDER_REFERENCES_NULL);
                }
                // A scalar entity must map to exactly one reference, because CreateItem compares
                // each call against that single value.
                if (references.Length != 1)
                {
                    throw new ArgumentException(ExceptionStrings.DRIVER_SCALAR_BUILDER_NOT_ONE_REFERENCE, ExceptionStrings.DRIVER_SCALAR_BUILDER_REFERENCES_NULL);
                }

                _entity = entity ?? throw new ArgumentNullException(ExceptionStrings.DRIVER_SCALER_BUILDER_SCALAR_NULL);
                _reference = references[0];
            }

            /// <summary>
            /// Rejects any reference other than the one given at construction, so a wrongly shared
            /// builder shows up as an exception.
            /// </summary>
            public override XmcStaticDataItem CreateItem(uint reference, DateTime timeStamp, float value, XmcDataFlags flags, SeverityLevel severity, float? speed)
            {
                if (reference != _reference)
                {
                    throw new ArgumentException(ExceptionStrings.REF_WRONG, ExceptionStrings.REFERENCE);
                }

                var _item = new XmcScalarDataItem(_entity, timeStamp, GetValue(value), flags, speed);

                _item.SeverityLevel = GetSeverityLevel(severity);

                return _item;
            }
        }

        /// <summary>
        /// Converts a DC extraction reading from a dynamic processing block before building a
        /// scalar item: it divides by the sensitivity, applies the inversion and adds the
        /// configured offset.
        /// </summary>
        private class DcItemBuilder : ItemBuilder
        {
            readonly XmcMachineScalarDataEntity _entity;

            readonly uint _reference;

            readonly XmcDcExtraction _dcExtraction;

            public DcItemBuilder(XmcMachineScalarDataEntity entity, uint[] references)
                : base(entity)
            {
                if (references == null)
                {
                    throw new ArgumentNullException(ExceptionStrings.DRIVER_DC_BUILDER_REFERENCES_NULL);
                }
                if (references.Length != 1)
                {
                    throw new ArgumentException(ExceptionStrings.DRIVER_DC_BUILDER_NOT_ONE_REFERENCE, ExceptionStrings.DRIVER_DC_BUILDER_REFERENCES_NULL);
                }

                _entity = entity ?? throw new ArgumentNullException(ExceptionStrings.DRIVER_DC_BUILDER_SCALAR_NULL);
                _reference = references[0];
                _dcExtraction = _entity.Extraction as XmcDcExtraction;

                if (_dcExtraction == null)
                {
                    throw new NotSupportedException(ExceptionStrings.DRIVER_DC_BUILDER_EXTRACTION);
                }

                if (!(_dcExtraction.ProcessingBlock is XmcDynamicProcessingBlock))
                {
                    throw new NotSupportedException(ExceptionStrings.DRIVER_DC_BUILDER_PROCESSING_BLOCK);
                }

                // In electrical value mode the amplitude conversion offset is cleared, so GetValue
                // only filters out NaN and infinity for these readings.
                if (_dcExtraction.Mode == XmcDcExtractionMode.ElectricalValue)
                {
                    AmplitudeConversionOffset = 0.0F;
                }
            }

            /// <summary>
            /// Processes the reading in this order: conversion offset (through GetValue), division
            /// by sensitivity, negation when inverted, then the extraction offset. A null value
            /// from GetValue stays null through every step.
            /// </summary>
            public override XmcStaticDataItem CreateItem(uint reference, DateTime timeStamp, float value, XmcDataFlags flags, SeverityLevel severity, float? speed)
            {
                if (reference != _reference)
                {
                    throw new ArgumentException(ExceptionStrings.REF_WRONG, ExceptionStrings.REFERENCE);
                }

                float? _value = GetValue(value);

                if (_dcExtraction != null)
                {
                    float _extractionSensitivity = 1f;

                    switch (_dcExtraction.Mode)
                    {
                        case XmcDcExtractionMode.ElectricalValue:
                            // Do nothing
                            break;

                        case XmcDcExtractionMode.PhysicalValue:
                            if (_dcExtraction.ProcessingBlock is XmcDynamicProcessingBlock p)
                            {
                                // The sensitivity ratio divides the input channel sensitivity,
                                // converted to the reference electrical unit, by one physical unit
                                // converted to its reference unit. With a ratio of 0.1, a reading
                                // of 0.25 becomes 2.5. With Inverted set, it becomes -2.5, and an
                                // offset of 1.0 then gives -1.5.
                                _extractionSensitivity = p.InputChannel.SensitivityElectricalUnit.ConvertToReference(p.InputChannel.Sensitivity, false) /
                                    p.InputChannel.SensitivityPhysicalUnit.ConvertToReference(1.0f, false);
                            }
                            else
                            {
                                // The constructor only accepts dynamic processing blocks, so this
                                // branch is a consistency check that throws if that rule is
                                // broken.
                                Debug.Assert(false);
                                throw new NotSupportedException(ExceptionStrings.DRIVERS_DC_BUILDER_BUG_CHECK_PROCESSING_BLOCK_TYPE);
                            }
                            break;

                        default:
                            throw new NotSupportedException();
                    }

                    // Eliminate sensitivity switch
                    _value /= _extractionSensitivity;

                    // Apply inversion switch
                    if (_dcExtraction.Inverted)
                    {
                        // Negation happens after the sensitivity division and before the offset is
                        // added, so the offset is never inverted.
                        _value *= -1.0f;
                    }

                    // Add offset
                    _value += _dcExtraction.Offset.ConvertToReference(false).Value;
                }

                // The item carries the timestamp, flags and speed of this reading, and its
                // severity passes through the same fixed limits alarm mask.
                var _item = new XmcScalarDataItem(_entity, timeStamp, _value, flags, speed);

                _item.SeverityLevel = GetSeverityLevel(severity);

                return _item;
            }
        }

        /// <summary>
        /// Pairs an amplitude reference with a phase reference. Whichever part arrives first is
        /// stored, and the other part completes the vector.
        /// </summary>
        private class VectorItemBuilder : ItemBuilder
        {
            readonly XmcMachineVectorDataEntity _entity;

            readonly uint _amplitudeReference;

            readonly uint _phaseReference;

            PartialValue _amplitude;

            PartialValue _phase;

            /// <summary>
            /// Guards the stored parts so that a concurrent amplitude and phase call cannot both
            /// store their part or both use the same stored partner.
            /// </summary>
            readonly object _creationLock = new object();

            public VectorItemBuilder(XmcMachineVectorDataEntity entity, uint[] references)
                : base(entity)
            {
                if (references == null)
                {
                    throw new ArgumentNullException(ExceptionStrings.DRIVER_VECTOR_BUILDER_REFERENCES_NULL);
                }
                if (references.Length != 2)
                {
                    throw new ArgumentException(ExceptionStrings.DRIVER_VECTOR_BUILDER_TWO_REFERENCES, ExceptionStrings.DRIVER_VECTOR_BUILDER_REFERENCES_NULL);
                }

                _entity = entity ?? throw new ArgumentNullException(ExceptionStrings.DRIVER_VECTOR_BUILDER_SCALAR_NULL);
                _amplitudeReference = references[0];
                _phaseReference = references[1];
            }

            /// <summary>
            /// Example: amplitude 3.0 arrives while no phase is stored, so it is stored and null is
            /// returned. Phase 45.0 then finds it and yields a vector of 3.0 and 45.0, and the
            /// stored amplitude is cleared. A second amplitude before any phase overwrites the
            /// first.
            /// </summary>
            public override XmcStaticDataItem CreateItem(uint reference, DateTime timeStamp, float value, XmcDataFlags flags, SeverityLevel severity, float? speed)
            {
                XmcStaticDataItem _item;
                float? _value = GetValue(value);

                lock (_creationLock)
                {
                    if (reference == _amplitudeReference)
                    {
                        // No phase is waiting, so this amplitude is kept until the phase arrives.
                        if (_phase == null)
                        {
                            _amplitude = new PartialValue(_value, severity);
                            _item = null;
                        }
                        else
                        {
                            // If either part is null (its reading was NaN or infinite), the vector
                            // is still emitted, with a null value, so the pair is consumed.
                            if (_value != null && _phase.Value != null)
                            {
                                var _vector = new XmcVectorDataItem(_entity, timeStamp, new LantariaPolarValue(_value.Value, _phase.Value.Value), flags, speed);

                                // The severity is the higher of the two parts' severities, then
                                // masked when there is no fixed limits alarm. The timestamp, flags
                                // and speed come from the completing call only.
                                _vector.SeverityLevel = GetSeverityLevel(Max(severity, _phase.Severity));
                                _item = _vector;
                            }
                            else
                            {
                                var _vector = new XmcVectorDataItem(_entity, timeStamp, null, flags, speed);
                                _vector.SeverityLevel = GetSeverityLevel(Max(severity, _phase.Severity));
                                _item = _vector;
                            }

                            // Clearing the stored partner starts the next pair; the arriving
                            // amplitude itself was never stored.
                            _phase = null;
                        }
                    }
                    else if (reference == _phaseReference)
                    {
                        if (_amplitude == null)
                        {
                            _phase = new PartialValue(_value, severity);
                            _item = null;
                        }
                        else
                        {
                            if (_value != null && _amplitude.Value != null)
                            {
                                var _vector = new XmcVectorDataItem(_entity, timeStamp, new LantariaPolarValue(_amplitude.Value.Value, _value.Value), flags, speed);
                                _vector.SeverityLevel = GetSeverityLevel(Max(severity, _amplitude.Severity));
                                _item = _vector;
                            }
                            else
                            {
                                var _vector = new XmcVectorDataItem(_entity, timeStamp, null, flags, speed);
                                _vector.SeverityLevel = GetSeverityLevel(Max(severity, _amplitude.Severity));
                                _item = _vector;
                            }

                            _amplitude = null;
                        }
                    }
                    else
                    {
                        // A reference that is neither the amplitude nor the phase reference means
                        // the builder was called for another entity.
                        throw new ArgumentException(ExceptionStrings.DRIVER_VECTOR_BUILDER_REFERENCES_NOT_IN_CONTEXT, ExceptionStrings.REFERENCE);
                    }
                }

                return _item;
            }
        }

        /// <summary>
        /// Pairs amplitude and frequency like VectorItemBuilder, but without a lock, so calls for
        /// one entity must not run concurrently.
        /// </summary>
        private class FrequencyLineItemBuilder : ItemBuilder
        {
            readonly XmcMachineFrequencyLineDataEntity _entity;

            readonly uint _amplitudeReference;

            readonly uint _frequencyReference;

            PartialValue _amplitude;

            PartialValue _frequency;

            public FrequencyLineItemBuilder(XmcMachineFrequencyLineDataEntity entity, uint[] references)
                : base(entity)
            {
                if (references == null)
                {
                    throw new ArgumentNullException(ExceptionStrings.DRIVER_FREQUENCY_LINE_BUILDER_REFERENCES_NULL);
                }
                if (references.Length != 2)
                {
                    throw new ArgumentException(ExceptionStrings.DRIVER_FREQUENCY_LINE_BUILDER_TWO_REFERENCES, ExceptionStrings.DRIVER_FREQUENCY_LINE_BUILDER_REFERENCES_NULL);
                }

                _entity = entity ?? throw new ArgumentNullException(ExceptionStrings.DRIVER_FREQUENCY_LINE_BUILDER_SCALAR_NULL);
                _amplitudeReference = references[0];
                _frequencyReference = references[1];
            }

            /// <summary>
            /// Whichever of amplitude or frequency arrives first is stored and null is returned.
            /// The other part builds the item from both and clears the stored one. A repeated part
            /// before its partner overwrites the earlier value.
            /// </summary>
            public override XmcStaticDataItem CreateItem(uint reference, DateTime timeStamp, float value, XmcDataFlags flags, SeverityLevel severity, float? speed)
            {
                XmcStaticDataItem _item;
                float? _value = GetValue(value);

                if (reference == _amplitudeReference)
                {
                    if (_frequency == null)
                    {
                        _amplitude = new PartialValue(_value, severity);
                        _item = null;
                    }
                    else
                    {
                        // A null part (NaN or infinite reading) gives an item with a null value
                        // rather than dropping the pair.
                        if (_value != null && _frequency.Value != null)
                        {
                            var _frequencyLine = new XmcFrequencyLineDataItem(_entity, timeStamp, new LantariaFrequencyLineValue(_value.Value, _frequency.Value.Value), flags, speed);
                            _frequencyLine.SeverityLevel = GetSeverityLevel(Max(severity, _frequency.Severity));
                            _item = _frequencyLine;
                        }
                        else
                        {
                            var _frequencyLine = new XmcFrequencyLineDataItem(_entity, timeStamp, null, flags, speed);
                            _frequencyLine.SeverityLevel = GetSeverityLevel(Max(severity, _frequency.Severity));
                            _item = _frequencyLine;
                        }

                        _frequency = null;
                    }
                }
                else if (reference == _frequencyReference)
                {
                    if (_amplitude == null)
                    {
                        _frequency = new PartialValue(_value, severity);
                        _item = null;
                    }
                    else
                    {
                        if (_value != null && _amplitude.Value != null)
                        {
                            var _frequencyLine = new XmcFrequencyLineDataItem(_entity, timeStamp, new LantariaFrequencyLineValue(_amplitude.Value.Value, _value.Value), flags, speed);
                            _frequencyLine.SeverityLevel = GetSeverityLevel(Max(severity, _amplitude.Severity));
                            _item = _frequencyLine;
                        }
                        else
                        {
                            var _frequencyLine = new XmcFrequencyLineDataItem(_entity, timeStamp, null, flags, speed);
                            _frequencyLine.SeverityLevel = GetSeverityLevel(Max(severity, _amplitude.Severity));
                            _item = _frequencyLine;
                        }

                        _amplitude = null;
                    }
                }
                else
                {
                    // Any reference other than the two given at construction is rejected.
                    throw new ArgumentException(ExceptionStrings.DRIVER_FREQUENCY_LINE_BUILDER_REFERENCES_NOT_IN_CONTEXT, ExceptionStrings.REFERENCE);
                }

                return _item;
            }
        }

        /// <summary>
        /// Combines amplitude, phase and frequency parts. The part that arrives while the other two
        /// are both stored completes the phasor, in any order.
        /// </summary>
        private class PhasorItemBuilder : ItemBuilder
        {
            readonly XmcMachinePhasorDataEntity _entity;

            readonly uint _amplitudeReference;

            readonly uint _phaseReference;

            readonly uint _frequencyReference;

            PartialValue _amplitude;

            PartialValue _phase;

            PartialValue _frequency;

            public PhasorItemBuilder(XmcMachinePhasorDataEntity entity, uint[] references)
                : base(entity)
            {
                if (references == null)
                {
                    throw new ArgumentNullException(ExceptionStrings.DRIVER_PHASOR_BUILDER_REFERENCES_NULL);
                }
                if (references.Length != 3)
                {
                    throw new ArgumentException(ExceptionStrings.DRIVER_PHASOR_BUILDER_THREE_REFERENCES, ExceptionStrings.DRIVER_PHASOR_BUILDER_REFERENCES_NULL);
                }

                _entity = entity ?? throw new ArgumentNullException(ExceptionStrings.DRIVER_FREQUENCY_LINE_BUILDER_SCALAR_NULL);
                _amplitudeReference = references[0];
                _phaseReference = references[1];
                _frequencyReference = references[2];
            }

            /// <summary>
            /// Example: phase, then frequency, then amplitude. The first two are stored, the
            /// amplitude finds both and builds the phasor, and both stored parts are cleared. If a
            /// part arrives while only one other part is waiting, it is stored too, and a repeated
            /// part overwrites the earlier one.
            /// </summary>
            public override XmcStaticDataItem CreateItem(uint reference, DateTime timeStamp, float value, XmcDataFlags flags, SeverityLevel severity, float? speed)
            {
                XmcStaticDataItem _item;
                float? _value = GetValue(value);

                if (reference == _amplitudeReference)
                {
                    // Both other parts must be waiting; if either is missing, this amplitude is
                    // stored instead.
                    if (_phase == null || _frequency == null)
                    {
                        _amplitude = new PartialValue(_value, severity);
                        _item = null;
                    }
                    else
                    {
                        // Any null part among the three gives a phasor item with a null value; the
                        // severity is still the highest of all three.
                        if (_value != null && _phase.Value != null && _frequency.Value != null)
                        {
                            var _phasor = new XmcPhasorDataItem(_entity, timeStamp, new LantariaPhasorValue(_value.Value, _phase.Value.Value, _frequency.Value.Value), flags, speed);
                            _phasor.SeverityLevel = GetSeverityLevel(Max(severity, _phase.Severity, _frequency.Severity));
                            _item = _phasor;
                        }
                        else
                        {
                            var _vector = new XmcPhasorDataItem(_entity, timeStamp, null, flags, speed);
                            _vector.SeverityLevel = GetSeverityLevel(Max(severity, _phase.Severity, _frequency.Severity));
                            _item = _vector;
                        }

                        // Clears the two stored parts so that the next packet starts a new phasor.
                        _phase = null;
                        _frequency = null;
                    }
                }
                else if (reference == _phaseReference)
                {
                    if (_amplitude == null || _frequency == null)
                    {
                        _phase = new PartialValue(_value, severity);
                        _item = null;
                    }
                    else
                    {
                        if (_value != null && _amplitude.Value != null && _frequency.Value != null)
                        {
                            var _phasor = new XmcPhasorDataItem(_entity, timeStamp, new LantariaPhasorValue(_amplitude.Value.Value, _value.Value, _frequency.Value.Value), flags, speed);
                            _phasor.SeverityLevel = GetSeverityLevel(Max(severity, _amplitude.Severity, _frequency.Severity));
                            _item = _phasor;
                        }
                        else
                        {
                            var _phasor = new XmcPhasorDataItem(_entity, timeStamp, null, flags, speed);
                            _phasor.SeverityLevel = GetSeverityLevel(Max(severity, _amplitude.Severity, _frequency.Severity));
                            _item = _phasor;
                        }

                        _amplitude = null;
                        _frequency = null;
                    }
                }
                else if (reference == _frequencyReference)
                {
                    // Both amplitude and phase must be waiting; otherwise this frequency is
                    // stored.
                    if (_amplitude == null || _phase == null)
                    {
                        _frequency = new PartialValue(_value, severity);
                        _item = null;
                    }
                    else
                    {
                        if (_value != null && _amplitude.Value != null && _phase.Value != null)
                        {
                            var _phasor = new XmcPhasorDataItem(_entity, timeStamp, new LantariaPhasorValue(_amplitude.Value.Value, _phase.Value.Value, _value.Value), flags, speed);
                            _phasor.SeverityLevel = GetSeverityLevel(Max(severity, _amplitude.Severity, _phase.Severity));
                            _item = _phasor;
                        }
                        else
                        {
                            var _phasor = new XmcPhasorDataItem(_entity, timeStamp, null, flags, speed);
                            _phasor.SeverityLevel = GetSeverityLevel(Max(severity, _amplitude.Severity, _phase.Severity));
                            _item = _phasor;
                        }

                        _amplitude = null;
                        _phase = null;
                    }
                }
                else
                {
                    // A reference that is none of the three given at construction is rejected.
                    throw new ArgumentException(ExceptionStrings.DRIVER_PHASOR_BUILDER_REFERENCES_NOT_IN_CONTEXT, ExceptionStrings.REFERENCE);
                }

                return _item;
            }
        }
    }
}
