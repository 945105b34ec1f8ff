/*
 * Turns raw XMSI event records into system-generated event items for the entities configured on a
 * device. The constructor links each configured event entity of two known definitions to its
 * controller under a numeric event code. GenerateEventItem then goes from a code back to the
 * entity and builds the item.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;


using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

using ch.AlraBex.Lantaria.Dms.Xnp.Common;

using ch.AlraBex.Lantaria.Driver;



namespace ch.AlraBex.Lantaria.Dms.Driver;

internal class XmsiEventsDataParser : EventsDataParser
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmsiEventsDataParser));
    /// <summary>
    /// Numeric event codes used as keys into EventEntityReference; the map below pairs each code
    /// with its event definition Id.
    /// </summary>
    private const uint NET_X_PORT_LINK_STATUS = 0x02000000;
    private const uint PROFISAFE_STATUS_CHANGED = 0x02000001;

    private static readonly IReadOnlyDictionary<Guid, uint> _eventDefinitions = new Dictionary<Guid, uint>()
    {
        { DmsEventDefinitionsProvider.NetXPortLinkStatus.Id, NET_X_PORT_LINK_STATUS },
        { DmsEventDefinitionsProvider.ProfisafeStatusChanged.Id, PROFISAFE_STATUS_CHANGED }
    };

    public sealed override string Name => "XMSI_Events_Parser";

    public XmsiEventsDataParser(IDevice device, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider) : base(device, dataProviderEntityControllersProvider)
    {
        // Entities whose definition is not in the map are ignored, so only the two event kinds can
        // ever get a controller here.
        foreach (var e in device.EventEntities.Where(e => _eventDefinitions.ContainsKey(e.DefinitionId)))
        {
            if (dataProviderEntityControllersProvider.TryGetEntityController(e.Identifier, out var eventEntityController))
            {
                EventEntityReference.Add(_eventDefinitions[e.DefinitionId], eventEntityController);
            }
            else
            {
                // An unresolved entity is logged and left out of EventEntityReference, and
                // construction still continues.
                _logger.Error($"{Name} failed to resolve event entity controller for event {e.Name}");
            }
        }
    }

    protected override LantariaSystemGeneratedEventItem GenerateEventItem(uint eventId, DateTime occurenceTimestamp, DateTime convertedOccurenceTimestamp, uint argument1, uint argument2, uint argument3)
    {
        var entityIdentifier = EventEntityReference[eventId].EntityIdentifier;
        // The entity is looked up again on the device by identifier, because the item needs the
        // entity object and not just its controller.
        var eventEntity = Device.EventEntities.OfType<ILantariaSystemGeneratedEventEntity>().FirstOrDefault(e => e.Identifier.Equals(entityIdentifier));

        // Returns null when no system-generated entity has that identifier; otherwise the item
        // gets the converted timestamp and the three arguments as invariant-culture decimal text,
        // for example 42 becomes "42".
        return eventEntity == null
            ? null
            : new LantariaSystemGeneratedEventItem(eventEntity, convertedOccurenceTimestamp, argument1.ToString(System.Globalization.CultureInfo.InvariantCulture), argument2.ToString(System.Globalization.CultureInfo.InvariantCulture), argument3.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }
}
