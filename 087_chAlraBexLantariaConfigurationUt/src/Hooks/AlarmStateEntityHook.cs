/*
 * Cleans up the flagging triggers of offline data storage when data entities are removed from a
 * processing block in a Lantaria configuration. The state entity ids of the removed DataEntity
 * items are gathered into a set. Each trigger that points at one of those ids, or at no state
 * entity, is then removed from its DataFlaggingOptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hook;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Hooks;

/// <summary>
/// Hook to check if an Alarm entity is removed from one AlarmStateEntityCollection that it doesn't remain linked to a DataFlaggingTrigger
/// </summary>
public class AlarmStateEntityHook : IConfigurationHook
{
    #region Implementation of IConfigurationHook

    public int Priority { get { return 9000; } }

    public void OnBeforeValueSet(IDefinedObject source, string propertyName, object previousValue, object newValue)
    {
    }

    public void OnValueSet(IDefinedObject source, string propertyName, object previousValue, object newValue)
    {
    }

  
    public void OnCollectionItemAdded(IDefinedObject source, string collectionName, params object[] addedItems)
    {
    }

    public void OnCollectionItemsRemoved(IDefinedObject source, string collectionName, params object[] removedItems)
    {
        // Only removals under a ProcessingBlock rooted in an LantariaConfiguration are handled; empty
        // or null removals return early.
        if(removedItems == null || removedItems.Length == 0 || !(source is ProcessingBlock) || !(((ProcessingBlock) source).Root is LantariaConfiguration))
            return;

        // The cast cannot fail here because the guard above has already checked the root type.
        var lantariaRoot = (LantariaConfiguration) ((ProcessingBlock) source).Root;
        // A set stores a state entity shared by several removed data entities only once; removed
        // items that are not DataEntity instances add nothing to it.
        var toRemove = new HashSet<Guid>();
        foreach (var guid in removedItems.OfType<DataEntity>().SelectMany(r => r.StateEntities).Select(s => s.Id))
        {
            toRemove.Add(guid);
        }

        // Both ToList calls materialise the matching options and their matching triggers before
        // anything is removed, so Triggers is not changed while it is being enumerated. Triggers
        // whose StateEntity is null are dropped too. For example, removing a data entity with
        // state entities S1 and S2 drops every trigger referencing S1 or S2 in all offline
        // storages.
        foreach (var triggerGuidTuple in lantariaRoot.DataManagement.OfflineDataStorageCollection.Select(c => c.DataFlaggingOptions).Where(d => d.Triggers.Any(t => t.StateEntity == null || toRemove.Contains(t.StateEntity.Id))).ToList().SelectMany(of => of.Triggers.Where(t => t.StateEntity == null || toRemove.Contains(t.StateEntity.Id)).ToList(), (options, trigger) => (options, trigger)))
        {
            // Item1 is the owning DataFlaggingOptions and Item2 is the trigger to drop from it.
            triggerGuidTuple.Item1.Triggers.Remove(triggerGuidTuple.Item2);
        }
    }

    #endregion
}
