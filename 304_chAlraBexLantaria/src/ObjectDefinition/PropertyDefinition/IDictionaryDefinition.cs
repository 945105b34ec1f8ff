/*
 * Describes a dictionary-valued property for persistence. The generic interface holds typed
 * delegates that read all pairs, add one pair and remove one key. The non-generic interface offers
 * the same operations with object-typed keys, values and owners, so callers that hold only an
 * IDefinedObject can use them.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition
{
    public partial interface
        IDictionaryDefinition<in T, TU, TV> : IPropertyDefinition<T>, IDictionaryDefinition
        where T : IDefinedObject
    {
        #region Properties

        Action<T, TU, TV> AddItemAction { get; }

        Action<T, TU> RemoveItemAction { get; }

        Func<T, IEnumerable<KeyValuePair<TU, TV>>> GetItems { get; }

        #endregion
    }

    public partial interface IDictionaryDefinition : IPropertyDefinition
    {
        #region Methods

        void AddObjectToDictionary(IDefinedObject currentObject, object parsedKey, object parsedValue);

        void RemoveObjectFromDictionary(IDefinedObject currentObject, object parsedKey);

        IEnumerable<KeyValuePair<object, object>> GetObjects(IDefinedObject objectToPersist);

        #endregion
    }
}
