using System;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition
{
    /// <summary>
    /// Describes a property that holds a single object.
    /// </summary>
    public interface IObjectDefinition : IPropertyDefinition
    {
        /// <summary>
        /// An owned object is persisted inline with its parent.
        /// </summary>
        bool IsOwned { get; }
        void SetObject(ch.AlraBex.Lantaria.Persistance.Definitions.IDefinedObject currentObject, object deserializeValue);
        object GetObject(ch.AlraBex.Lantaria.Persistance.Definitions.IDefinedObject objectToPersist);
    }

    /// <summary>
    /// Typed form that uses getter and setter delegates.
    /// </summary>
    public interface IObjectDefinition<T, TU> : IPropertyDefinition<T>, IObjectDefinition
        where T : ch.AlraBex.Lantaria.Persistance.Definitions.IDefinedObject
    {
        Func<T, TU> GetItem { get; }
        Action<T, TU> SetItem { get; }
    }
}
