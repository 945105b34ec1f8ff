/*
 * Turns raw XTran device events into system-generated event items. The constructor maps each
 * device reference id to its data entity. It also registers a controller under the FW_EXCEPTION id
 * for each firmware-exception event entity it finds. GenerateEventItem reads both of these to
 * resolve the entity and to label the event's first argument.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
    internal class XtranEventsDataParser : EventsDataParser
    {
        #region Constructors
        public XtranEventsDataParser(Lantaria.Common.Configuration.Hardware.IDevice device, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
            : base(device, dataProviderEntityControllersProvider)
        {
            // Only active entities are indexed, and scalar and shaft-centerline entities are
            // excluded, so their reference ids never resolve to a name.
            foreach (IDmsStaticDataEntity dataEntity in device.GetEntities<IDmsStaticDataEntity>()
                .Where(p => p.Value.IsActive && (!(p.Value is DmsXtranDeviceScalarDataEntity)) && !(p.Value is IShaftCenterlineDataEntity)).Select(p => p.Value))
            {
                foreach (UInt32 dataReferenceId in dataEntity.GetReferenceOnDevice())
                {
                    // One entity can supply several reference ids, each pointing back to it.
                    // Dictionary.Add throws ArgumentException if two indexed entities report the
                    // same id.
                    _dataEntityByReferenceId.Add(dataReferenceId, dataEntity);
                }
            }

            foreach (Common.Configuration.Items.Events.ILantariaEventEntity eventEntity in device.EventEntities)
            {
                // Only entities whose definition is FwException are registered, all under the
                // single FW_EXCEPTION key.
                if (eventEntity.DefinitionId.Equals(DmsEventDefinitionsProvider.FwException.Id))
                {
                    IDataProviderEventEntityController dataProviderEventEntityController;
                    if (dataProviderEntityControllersProvider.TryGetEntityController(eventEntity.Identifier, out dataProviderEventEntityController))
                    {
                        EventEntityReference.Add(FW_EXCEPTION, dataProviderEventEntityController);
                    }
                    else
                    {
                        // A missing controller is logged and skipped, so the constructor still
                        // completes.
                        _logger.Error(Name + " Couldn't find EventEntityController for " + eventEntity.Name);
                    }
                }
            }
        }
        #endregion

        #region Attributes
        private static readonly Logger _logger = LoggerProvider.GetLogger("Dms.Driver");
        /// <summary>
        /// This key is used both when registering controllers in the constructor and when testing
        /// eventId in GenerateEventItem.
        /// </summary>
        private const uint FW_EXCEPTION = 0x01000000;
        #endregion

        #region Properties
        public sealed override String Name
        {
            get { return "XTran Events data parser and transmitter"; }
        }

        /// <summary>
        /// Although it is declared after the constructor, this field initializer runs before the
        /// base constructor call, so the map already exists when the constructor body fills it.
        /// </summary>
        private readonly Dictionary<UInt32, IDmsStaticDataEntity> _dataEntityByReferenceId = new Dictionary<UInt32, IDmsStaticDataEntity>();
        #endregion

        protected override Common.Configuration.Items.Events.LantariaSystemGeneratedEventItem GenerateEventItem(uint eventId, DateTime occurenceTimestamp, DateTime convertedOccurenceTimestamp, uint argument1, uint argument2, uint argument3)
        {
            // The controller's identifier is matched against the device's event entities, but only
            // those of the system-generated type.
            var entityIdentifier = EventEntityReference[eventId].EntityIdentifier;
            var eventEntity = Device.EventEntities.OfType<Common.Configuration.Items.Events.ILantariaSystemGeneratedEventEntity>().FirstOrDefault(e => e.Identifier.Equals(entityIdentifier));
            if (eventEntity == null)
            {
                // With no matching system-generated entity, no item is produced.
                return null;
            }

            // For a firmware exception whose argument1 is a known reference id, the data entity's
            // name replaces the number. For example, argument1 42 with no entry under 42 falls
            // through and stays as the text "42".
            if (eventId == FW_EXCEPTION && _dataEntityByReferenceId.TryGetValue(argument1, out var dataEntity))
            {
                return new Common.Configuration.Items.Events.LantariaSystemGeneratedEventItem(eventEntity, convertedOccurenceTimestamp, dataEntity.Name, argument2.ToString(System.Globalization.CultureInfo.InvariantCulture), argument3.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            // All three arguments are written as invariant-culture decimal text, so the output
            // does not depend on the host locale.
            return new Common.Configuration.Items.Events.LantariaSystemGeneratedEventItem(eventEntity, convertedOccurenceTimestamp, argument1.ToString(System.Globalization.CultureInfo.InvariantCulture), argument2.ToString(System.Globalization.CultureInfo.InvariantCulture), argument3.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
    }
}
