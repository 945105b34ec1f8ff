using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition
{
    /// <summary>
    /// Describes a persisted dictionary property.
    /// </summary>
    public interface IDictionaryDefinition : IPropertyDefinition
    {
        /// <summary>
        /// The key and value arrive already parsed.
        /// </summary>
        void AddObjectToDictionary(ch.AlraBex.Lantaria.Persistance.Definitions.IDefinedObject currentObject, object parsedKey, object parsedValue);
        void RemoveObjectFromDictionary(ch.AlraBex.Lantaria.Persistance.Definitions.IDefinedObject currentObject, object parsedKey);
        /// <summary>
        /// Pairs are returned untyped for the persistence engine.
        /// </summary>
        IEnumerable<KeyValuePair<object, object>> GetObjects(Persistance.Definitions.IDefinedObject objectToPersist);
    }

    /// <summary>
    /// Typed form. TU is the key type and TV the value type.
    /// </summary>
    public interface IDictionaryDefinition<T, TU, TV> : IPropertyDefinition<T>, IDictionaryDefinition
        where T : Persistance.Definitions.IDefinedObject
    {
        Action<T, TU, TV> AddItemAction { get; }
        Action<T, TU> RemoveItemAction { get; }
        Func<T, IEnumerable<KeyValuePair<TU, TV>>> GetItems { get; }
    }
}
