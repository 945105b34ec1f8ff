/*
 * Describes a collection property of T objects with TU items, holding the delegates that read, add
 * and remove items. Persistence code calls it with untyped owners and items, and the methods cast
 * them back before invoking those delegates.
 */
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
	public partial class CollectionDefinition<T, TU> : PropertyDefinition, ICollectionDefinition<T, TU> where T : IDefinedObject
	{
		public Action<T, TU> AddItemAction { get; }
		public Action<T, TU> RemoveItemAction { get; }
		public Func<T, IEnumerable<TU>> GetItems { get; }
		/// <summary>
		/// These three flags are set only in this class's constructor: AreItemsOwned defaults to
		/// true and the other two to false. Their protected setters let derived classes change
		/// them.
		/// </summary>
		public bool AreItemsOwned { get; protected set; }
		public bool PerformDynamicCasting { get; protected set; }
		public bool IsInObjectModel { get; protected set; }

		public CollectionDefinition(string name, Func<T, IEnumerable<TU>> getItems, Action<T, TU> addItemAction, Action<T, TU> removeItemAction, bool areItemsOwned = true, bool performDynamicCasting = false, bool isInObjectModel = false, bool isMandatory = false)
			: base(name)
		{
			IsMandatory = isMandatory;
			PerformDynamicCasting = performDynamicCasting;
			IsInObjectModel = isInObjectModel;
			AddItemAction = addItemAction;
			RemoveItemAction = removeItemAction;
			AreItemsOwned = areItemsOwned;
			GetItems = getItems;
		}

		/// <summary>
		/// Reports the item type TU, not the type of the collection itself.
		/// </summary>
		public override Type GetValueType()
		{
			return typeof(TU);
		}

		public void AddObjectToCollection(IDefinedObject currentObject, object parsedObject)
		{
			// Both casts throw InvalidCastException when the owner is not a T or the item is not a
			// TU.
			AddItemAction((T)currentObject, (TU)parsedObject);
		}

		public void RemoveObjectFromCollection(IDefinedObject currentObject, object parsedObject)
		{
			RemoveItemAction((T)currentObject, (TU)parsedObject);
		}

		/// <summary>
		/// Gets the object or objects corresponding to this definition.
		/// </summary>
		/// <param name="objectToPersist">The object to persist.</param>
		/// <returns>A collection of objects or null if no objects are found.</returns>
		public IEnumerable<object> GetObjects(IDefinedObject objectToPersist)
		{
			IEnumerable<TU> collectionItems = GetItems((T)objectToPersist);
			// A null from the getter yields null, not an empty sequence. Cast is lazy, so items
			// are read only when the result is enumerated.
			return collectionItems?.Cast<object>();
		}
	}
}
