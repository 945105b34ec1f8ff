/*
 * Configuration node that owns an ordered, read-only list of slot collections and can renew its
 * id.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Slots
{
    public interface ISlotCollectionsOwner : IConfigurationNode, IRenewIdAble
    {
        IReadOnlyList<ISlotCollection> SlotCollections { get; }
    }
}
