/*
 * Describes a collection-valued property of a defined object for persistence: whether its items
 * are owned, and how to add, list and remove items. The non-generic form works with object values.
 * The generic form gives the same operations as typed delegates over the owner T and the item type
 * TU.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition
{
    public interface ICollectionDefinition : IPropertyDefinition
    {
        bool AreItemsOwned { get; }
        void AddObjectToCollection(Persistance.Definitions.IDefinedObject currentObject, object parsedObject);
        IEnumerable<object> GetObjects(Persistance.Definitions.IDefinedObject objectToPersist);
        void RemoveObjectFromCollection(Persistance.Definitions.IDefinedObject currentObject, object parsedObject);
    }

    public interface ICollectionDefinition<T, TU> : IPropertyDefinition<T>, ICollectionDefinition
        where T : Persistance.Definitions.IDefinedObject
    {
        Action<T, TU> AddItemAction { get; }
        Func<T, IEnumerable<TU>> GetItems { get; }
        Action<T, TU> RemoveItemAction { get; }
    }
}
