/*
 * Turns the sections of a received device packet into timestamped data items for the device's
 * active static data entities, leaving out scalar and shaft-centerline entities. The constructor
 * maps each device reference number to a pair made of its data entity controller and its item
 * builder. Initialize must then be called with a packet description and a timestamp setter; it
 * resolves the two timestamp elements and the processing blocks. GetItemTimestamp and CreateItems
 * throw until Initialize has completed. For each output block, CreateItems reads a float value, a
 * uint severity, uint flags and an optional float speed at the section offsets the block gives,
 * and hands them to that reference's builder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
    internal class ExtractedDataParser : DataParser, IXnpExtractedDataParser
    {
        /// <summary>
        /// Key names looked up in the packet description by GetExtractedDataValueElement during
        /// Initialize.
        /// </summary>
        private const string TIMESTAMP_S = "TimestampS";
        private const string TIMESTAMP_NS = "TimestampNs";
        
        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(ExtractedDataParser).FullName);

        private bool _initialized;

        private readonly IDevice _device;
        private ValueElement _timestampSElement;
        private ValueElement _timestampNsElement;
        private IEnumerable<ProcessingBlockElement> _processingBlocks;

        private XnpDataTimestampSetter _dataTimestampSetter;
        /// <summary>
        /// Rebuilt on every access from the reference map. Distinct collapses a controller shared
        /// by several references to a single entry, and null controllers are dropped.
        /// </summary>
        public IEnumerable<IDataEntityController> DataEntityControllers => this._staticDataEntityReference.Select(e => e.Value.Item1).Where(e => e != null).Distinct().ToArray();

        /// <summary>
        /// All references of one entity point to the same tuple instance. Add throws on a reference
        /// number already present, and the constructor's catch turns that into a FormatException.
        /// </summary>
        private readonly Dictionary<uint, Tuple<IDataProviderDataEntityController, DataItemBuilder>> _staticDataEntityReference =
                new Dictionary<uint, Tuple<IDataProviderDataEntityController, DataItemBuilder>>();

        public ExtractedDataParser(IDevice device, int configId, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
            : base(configId)
        {
            _device = device ?? throw new ArgumentNullException(nameof(device));

            //Create list of all data entity controllers
            try
            {
                //We put the data entity referenced to their reference id in a dictionnary to be able reference them
                //very fast when extracting datas. Items without id or references are skyped

                //Process all dms device entities
                foreach (var item in device.GetEntities<IDmsStaticDataEntity>().Where(p => p.Value.IsActive &&
                                                                                           !(p.Value is DmsXtranDeviceScalarDataEntity) &&
                                                                                           !(p.Value is IShaftCenterlineDataEntity)).Select(p => p.Value))
                {
                    // Entities without a controller are only logged, so their references never
                    // enter the map. CreateItems then logs an error for those references unless
                    // bit 32 is set.
                    if (dataProviderEntityControllersProvider.TryGetEntityController(item.Identifier,
                            out IDataProviderDataEntityController dataControllerEntity))
                    {
                        var dataItemBuilder = DataItemBuilderService.GetDataItemBuilder(item, item.GetReferenceOnDevice());

                        if (dataItemBuilder == null)
                        {
                            // Any failure here, including a null builder, aborts construction and
                            // is rethrown below as a FormatException.
                            throw new NotSupportedException();
                        }

                        var tupleItem = new Tuple<IDataProviderDataEntityController, DataItemBuilder>(dataControllerEntity, dataItemBuilder);

                        foreach (var reference in item.GetReferenceOnDevice())
                        {
                            this._staticDataEntityReference.Add(reference, tupleItem);
                        }

                        _logger.Debug("data config created for {0}", item.GetReferenceOnDevice());
                    }
                    else
                    {
                        _logger.Error("could not retrieve dataProviderEntityControllers of type DataProviderDataEntityController for " + item.Name);
                    }
                }
            }
            catch (Exception e)
            {
                throw new FormatException("Error while reading dms device configuration for data", e);
            }
        }

        public void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter)
        {
            // Called before the element lookups below, which read through base.Parser.
            base.Initialize(packetDescription);

            _dataTimestampSetter = dataTimestampSetter;

            _timestampSElement = base.Parser.GetExtractedDataValueElement(TIMESTAMP_S);
            _timestampNsElement = base.Parser.GetExtractedDataValueElement(TIMESTAMP_NS);

            // Built from DmsXtranStaticDataEntity with the same exclusions as the constructor. A
            // duplicate reference makes Add throw, which leaves the instance uninitialized. The
            // processing blocks also cover entities that have no controller.
            var refs = new Dictionary<uint, DmsXtranStaticDataEntity>();

            foreach (var item in _device.GetEntities<DmsXtranStaticDataEntity>().Values.Where(e =>
                e.IsActive && !(e is DmsXtranDeviceScalarDataEntity) &&
                !(e is IShaftCenterlineDataEntity)).ToArray())
            {
                foreach (var reference in item.GetReferenceOnDevice())
                {
                    refs.Add(reference, item);
                }
            }

            _processingBlocks = base.Parser.GetProcessingBlockElements(refs);

            // Set last, so an exception in any step above leaves CheckInitialization failing.
            this._initialized = true;
        }

        public XnpDateTime GetItemTimestamp(XnpSectionCollection sectionCollection)
        {
            CheckInitialization();

            return GetTimestamp(sectionCollection);
        }

        public IEnumerable<Tuple<XnpDateTime, ILantariaDataItem>> CreateItems(bool allData, XnpSectionCollection sectionCollection, TimeSpan deviceToServerConversionOffset)
        {
            CheckInitialization();

            CheckDataConfigId(sectionCollection);

            var dataItems = new List<Tuple<XnpDateTime, ILantariaDataItem>>();

            // The raw packet timestamp is returned in each tuple, while the calibrated
            // deviceTimestamp is what goes into the item itself.
            var timestamp = GetTimestamp(sectionCollection);

            // Calibrate the timestamp
            var deviceTimestamp = _dataTimestampSetter.GetTimestamp(timestamp.Time, deviceToServerConversionOffset);

            foreach (var processingBlock in _processingBlocks)
            {
                foreach (var outputBlock in processingBlock.OutputBlocks)
                {
                    if (_staticDataEntityReference.TryGetValue(outputBlock.Reference, out var value))
                    {
                        // Guards against a null controller sharing a mapped reference.
                        if (value.Item1 == null) continue;

                        if (!allData)
                        {
                            if (!value.Item1.IsUsed) continue;

                            var long_timestamp = deviceTimestamp.Ticks;

                            var defaultUpdateRate = XnpDeviceDriver.GetDriverSupportedUpdateRate(value.Item1);

                            // Down-sampling when allData is false: a value is kept only when the
                            // calibrated tick count is an exact multiple of the driver update
                            // rate. With a 1 s rate (10,000,000 ticks), 12.5 s leaves a remainder
                            // of 5,000,000 and is skipped, while 13.0 s is kept.
                            if ((long_timestamp % defaultUpdateRate.Ticks) != 0) continue;
                        }
                        
                        // BitConverter reads four bytes at the offset in machine byte order. An
                        // offset too close to the end of the section throws, which aborts the
                        // whole packet rather than just this block.
                        var valueData = sectionCollection[outputBlock.Value.Section];

                        // Calculate the value.
                        var val = BitConverter.ToSingle(valueData.Data, outputBlock.Value.DataSizeOffset);

                        // Get severity
                        var severityData = sectionCollection[outputBlock.Severity.Section];
                        // The raw uint is cast to SeverityLevel further down without a range
                        // check, so undefined numbers pass through unchanged.
                        var severity = BitConverter.ToUInt32(severityData.Data, outputBlock.Severity.DataSizeOffset);

                        // Get flags
                        var flagsData = sectionCollection[outputBlock.Flags.Section];
                        var flags = (DmsDataFlags)BitConverter.ToUInt32(flagsData.Data, outputBlock.Flags.DataSizeOffset);

                        float? speedValue = null;
                        // Speed is read only when the block defines it; otherwise null reaches the
                        // builder.
                        if (outputBlock.SpeedValue != null)
                        {
                            var valueSpeedData = sectionCollection[outputBlock.SpeedValue.Section];

                            // Calculate the speedValue.
                            speedValue = BitConverter.ToSingle(valueSpeedData.Data, outputBlock.SpeedValue.DataSizeOffset);
                        }

                        // The same tuple as value, looked up a second time.
                        var newItem = _staticDataEntityReference[outputBlock.Reference].Item2.CreateItem(outputBlock.Reference, deviceTimestamp, val, flags,
                            (SeverityLevel) severity, speedValue);

                        // The builder may return null, and such items are dropped silently.
                        if (newItem != null)
                        {
                            dataItems.Add(new Tuple<XnpDateTime, ILantariaDataItem>(timestamp, newItem));
                        }
                    }
                    else if((outputBlock.Reference & 32u) != 32u)
                    {
                        _logger.Error("could not retrieve datas for device:{0}, data reference={1}", _device.Name,outputBlock.Reference);
                    }
                }
            }

            return dataItems;
        }

        private void CheckInitialization()
        {
            if (!_initialized)
            {
                // Thrown when GetItemTimestamp or CreateItems runs before Initialize.
                throw new ApplicationException("Not initialized yet");
            }
        }

        /// <summary>
        /// The seconds and nanoseconds parts may sit in different sections, so each is fetched
        /// through its own element. Both are read as uint and passed unchanged to XnpDateTime.
        /// </summary>
        private XnpDateTime GetTimestamp(XnpSectionCollection sectionCollection)
        {
            var secs = sectionCollection[_timestampSElement.Section];

            var us = BitConverter.ToUInt32(secs.Data, _timestampSElement.DataSizeOffset);

            secs = sectionCollection[_timestampNsElement.Section];

            var ns = BitConverter.ToUInt32(secs.Data, _timestampNsElement.DataSizeOffset);

            return new XnpDateTime(us, ns);
        }
    }
}
