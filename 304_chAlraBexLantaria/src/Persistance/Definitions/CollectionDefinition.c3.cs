using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
	public partial class CollectionDefinition<T, TU>
	{
		public bool IsMandatory { get; protected set; }

		public CollectionDefinition(string name, Func<T, IEnumerable<TU>> getItems, Action<T, TU> addItemAction, Action<T, TU> removeItemAction, bool isMandatory, bool areItemsOwned = true)
			: this(name, getItems, addItemAction, removeItemAction, areItemsOwned)
		{
			IsMandatory = isMandatory;
		}
	}
}
