/*
 * Requires configuration nodes that also implement ILantariaCloneable to expose their slot
 * collections as an indexable read-only list.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Slots
{
	public interface ISlotCollectionOwner : IConfigurationNode, ILantariaCloneable
	{
		IReadOnlyList<ISlotCollection> SlotCollections { get; }
	}
}
