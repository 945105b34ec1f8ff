/*
 * Implements a dictionary property definition by storing the read, add and remove delegates. Its
 * object-typed methods cast the owner to T, the key to TU and the value to TV, then call those
 * delegates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
    public class DictionaryDefinition<T, TU, TV> : PropertyDefinition, IDictionaryDefinition<T, TU, TV> where T : IDefinedObject
    {
        #region Properties

        public Action<T, TU, TV> AddItemAction { get; protected set; }

        public Action<T, TU> RemoveItemAction { get; }

        public Func<T, IEnumerable<KeyValuePair<TU, TV>>> GetItems { get; protected set; }

        #endregion

        #region Constructor

        public DictionaryDefinition(string name, Func<T, IEnumerable<KeyValuePair<TU, TV>>> getItems, Action<T, TU, TV> addItemAction, Action<T, TU> removeItemAction)
            : base(name)
        {
            AddItemAction = addItemAction;
            RemoveItemAction = removeItemAction;
            GetItems = getItems;
        }

        #endregion

        #region IPropertyDefinition

        /// <summary>
        /// Reports the value type TV, not the key type or a pair type.
        /// </summary>
        public override Type GetValueType()
        {
            return typeof(TV);
        }

        #endregion

        public void AddObjectToDictionary(IDefinedObject currentObject, object parsedKey, object parsedValue)
        {
            // Arguments whose runtime types do not match make these casts throw
            // InvalidCastException before the delegate runs.
            AddItemAction((T)currentObject, (TU)parsedKey, (TV)parsedValue);
        }

        public void RemoveObjectFromDictionary(IDefinedObject currentObject, object parsedKey)
        {
            RemoveItemAction((T)currentObject, (TU)parsedKey);
        }

        public IEnumerable<KeyValuePair<object, object>> GetObjects(IDefinedObject objectToPersist)
        {
            // GetItems runs at once, but each pair is boxed into an object pair only when the
            // result is enumerated.
            return GetItems((T)objectToPersist).Select(a => new KeyValuePair<object, object>(a.Key, a.Value));

        }
    }    
}
