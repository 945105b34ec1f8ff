/*
 * Describes a single-valued property for persistence. The generic interface holds a typed getter
 * and setter, and the non-generic interface reads and writes the value as object for callers that
 * hold only an IDefinedObject.
 */
using System;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition
{
    public partial interface IObjectDefinition<in T, TU> : IPropertyDefinition<T>, IObjectDefinition where T : IDefinedObject
    {
        #region Properties

        Func<T, TU> GetItem { get; }

        Action<T, TU> SetItem { get; }

        #endregion
    }

    public partial interface IObjectDefinition : IPropertyDefinition
    {
        #region Methods

        void SetObject(IDefinedObject currentObject, object deserializeValue);

        object GetObject(IDefinedObject objectToPersist);

        #endregion
    }
}
