/*
 * Maps a device's event entities whose definitions are XMC internal events to their data-provider
 * controllers, keyed by a numeric event code, and locates in a packet description the data-block
 * arrays carrying event ids, three arguments and insertion and occurrence timestamps. The
 * constructor builds the code-to-controller map from the device alone. Initialize must then be
 * called with the packet description: it stores the timestamp setter, lets the base class process
 * the description, and resolves the array elements plus the value elements holding their size and
 * offsets. Parsing failures surface as FormatException.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    internal partial class XmcInternalEventsValidator : PacketDescriptionValidator
    {
        /// <summary>
        /// Translates event definition ids into event codes equal to the constants below, e.g.
        /// AcquisitionStarted gives 0x30000 + 2 = 0x30002 = ACQUISITION_STARTED; codes fall into
        /// two groups, 0x3xxxx and 0x5xxxx.
        /// </summary>
        private static readonly IReadOnlyDictionary<Guid, uint> _eventDefinitions = new Dictionary<Guid, uint>
        {
            {XmcEventDefinitionsProvider.FirmwareStarted.Id, 0x30000 + 0},
            {XmcEventDefinitionsProvider.AcquisitionStarted.Id, 0x30000 + 2},
            {XmcEventDefinitionsProvider.AcquisitionStopped.Id, 0x30000 + 3},
            {XmcEventDefinitionsProvider.CardConfigured.Id, 0x30000 + 1},
            {XmcEventDefinitionsProvider.CardConfigurationFailed.Id, 0x30000 + 4},
            {XmcEventDefinitionsProvider.Paired.Id, 0x50000 + 2},
            {XmcEventDefinitionsProvider.NotPaired.Id, 0x50000 + 3},
            {XmcEventDefinitionsProvider.SynchronizedWithNtpServer.Id, 0x50000 + 4},
            {XmcEventDefinitionsProvider.NotSynchronizedWithNtpServer.Id, 0x50000 + 5},
        };

        /// <summary>
        /// Array names looked up in the packet description; each timestamp is split into a seconds
        /// array and a nanoseconds array, once for insertion and once for occurrence.
        /// </summary>
        private const string INSERTION_TIMESTAMP_S = "InsertionTimestampsS";
        private const string INSERTION_TIMESTAMP_NS = "InsertionTimestampsNs";
        private const string OCCURENCE_TIMESTAMP_S = "OccurrenceTimestampsS";
        private const string OCCURENCE_TIMESTAMP_NS = "OccurrenceTimestampsNs";
        private const string EVENT_IDS = "EventIds";
        private const string ARGS_1 = "Argument1";
        private const string ARGS_2 = "Argument2";
        private const string ARGS_3 = "Argument3";

        /// <summary>
        /// Same codes as the values in _eventDefinitions, named per event.
        /// </summary>
        private const uint FIRMWARE_STARTED = 0x30000;
        private const uint CARD_CONFIGURED = 0x30001;
        private const uint ACQUISITION_STARTED = 0x30002;
        private const uint ACQUISITION_STOPPED = 0x30003;
        private const uint CARD_CONFIGURATION_FAILED = 0x30004;

        private const uint PAIRING_OCCURED = 0x50002;
        private const uint UNPAIRING_OCCURED = 0x50003;
        private const uint NTP_SERVER_FOUND = 0x50004;
        private const uint NTP_SERVER_LOST = 0x50005;

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmcInternalEventsValidator));
        private readonly IDevice _device;

        /// <summary>
        /// Event code to controller, filled only in the constructor; Add throws if two event
        /// entities of the device share a definition, since both map to the same code.
        /// </summary>
        private readonly Dictionary<uint, IEventEntityController> _eventEntityReference = 
            new Dictionary<uint, IEventEntityController>();

        /// <summary>
        /// All array elements stay null until Initialize has run.
        /// </summary>
        private ArrayElement _eventIdsArrayElement;
        private ArrayElement _args1ArrayElement;
        private ArrayElement _args2ArrayElement;
        private ArrayElement _args3ArrayElement;
        private ArrayElement _insertionTimestampSArrayElement;
        private ArrayElement _insertionTimestampNsArrayElement;
        private ArrayElement _occurrenceTimestampSArrayElement;
        private ArrayElement _occurrenceTimestampNsArrayElement;

        private XnpDataTimestampSetter _dataTimestampSetter;
        /// <summary>
        /// Maps each reference name to the value element the parser resolved for it; only the
        /// event-ids array contributes its size reference, the other arrays only their offset
        /// references.
        /// </summary>
        private Dictionary<string, ValueElement> _configurationMapping;

        public sealed override string Name => "XmcInternalEvents";

        public IEnumerable<IEventEntityController> EventEntityControllers
        {
            // Returns a copied array, so callers are not affected by later changes to the
            // dictionary.
            get { return _eventEntityReference.Select(e => e.Value).ToArray(); }
        }

        public XmcInternalEventsValidator(IDevice device, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
        {
            _device = device;

            // Entities whose definition is not an XMC internal event are skipped silently; a known
            // event without a controller is logged as an error and left out of the map.
            foreach (var lantariaEventEntity in device.EventEntities)
            {
                if (_eventDefinitions.ContainsKey(lantariaEventEntity.DefinitionId))
                {
                    if (dataProviderEntityControllersProvider.TryGetEntityController(
                        lantariaEventEntity.Identifier, out IDataProviderEventEntityController entity))
                    {
                        _eventEntityReference.Add(
                            _eventDefinitions[lantariaEventEntity.DefinitionId], entity);
                    }
                    else
                    {
                        _logger.Error(Name + ": No controller found for " + lantariaEventEntity.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the timestamp setter before the base class processes the description, then
        /// resolves all eight arrays and their reference values.
        /// </summary>
        public void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter)
        {
            _dataTimestampSetter = dataTimestampSetter;
            // Runs before the lookups below, which all read through Parser.
            base.Initialize(packetDescription);

            try
            {
                _args1ArrayElement = Parser.GetDataBlockArrayElement(ARGS_1);
                _args2ArrayElement = Parser.GetDataBlockArrayElement(ARGS_2);
                _args3ArrayElement = Parser.GetDataBlockArrayElement(ARGS_3);
                _eventIdsArrayElement = Parser.GetDataBlockArrayElement(EVENT_IDS);
                _insertionTimestampSArrayElement = Parser.GetDataBlockArrayElement(INSERTION_TIMESTAMP_S);
                _insertionTimestampNsArrayElement = Parser.GetDataBlockArrayElement(INSERTION_TIMESTAMP_NS);
                _occurrenceTimestampSArrayElement = Parser.GetDataBlockArrayElement(OCCURENCE_TIMESTAMP_S);
                _occurrenceTimestampNsArrayElement = Parser.GetDataBlockArrayElement(OCCURENCE_TIMESTAMP_NS);

                // If two arrays name the same offset reference, the initializer's Add throws, and
                // the catch below turns that into a FormatException.
                _configurationMapping = new Dictionary<string, ValueElement>
                {
                    {_eventIdsArrayElement.SizeRef, Parser.GetDataBlockValueElement(_eventIdsArrayElement.SizeRef)},

                    {_eventIdsArrayElement.OffsetRef, Parser.GetDataBlockValueElement(_eventIdsArrayElement.OffsetRef)},
                    {
                        _insertionTimestampSArrayElement.OffsetRef,
                        Parser.GetDataBlockValueElement(_insertionTimestampSArrayElement.OffsetRef)
                    },
                    {
                        _insertionTimestampNsArrayElement.OffsetRef,
                        Parser.GetDataBlockValueElement(_insertionTimestampNsArrayElement.OffsetRef)
                    },
                    {
                        _occurrenceTimestampSArrayElement.OffsetRef,
                        Parser.GetDataBlockValueElement(_occurrenceTimestampSArrayElement.OffsetRef)
                    },
                    {
                        _occurrenceTimestampNsArrayElement.OffsetRef,
                        Parser.GetDataBlockValueElement(_occurrenceTimestampNsArrayElement.OffsetRef)
                    },
                    {
                        _args1ArrayElement.OffsetRef,
                        Parser.GetDataBlockValueElement(_args1ArrayElement.OffsetRef)
                    },
                    {
                        _args2ArrayElement.OffsetRef,
                        Parser.GetDataBlockValueElement(_args2ArrayElement.OffsetRef)
                    },
                    {
                        _args3ArrayElement.OffsetRef,
                        Parser.GetDataBlockValueElement(_args3ArrayElement.OffsetRef)
                    },
                };
            }
            catch (Exception e)
            {
                // Exceptions for which IsUnwrappable is true are rethrown with their original type
                // and stack; all others are wrapped so callers see a single FormatException with
                // the cause as inner exception.
                if (e.IsUnwrappable())
                {
                    throw;
                }

                throw new FormatException("Failed to process packet description", e);
            }
        }
    }
}
