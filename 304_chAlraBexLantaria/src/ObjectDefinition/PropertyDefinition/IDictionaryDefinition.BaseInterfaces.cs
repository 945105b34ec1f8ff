using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition
{
    /// <summary>
    /// Describes a persisted dictionary property.
    /// </summary>
    public partial interface IDictionaryDefinition : IPropertyDefinition
    {
    }

    /// <summary>
    /// Typed form. TU is the key type and TV the value type.
    /// </summary>
    public partial interface IDictionaryDefinition<in T, TU, TV> : IPropertyDefinition<T>, IDictionaryDefinition
        where T : Persistance.Definitions.IDefinedObject
    {
    }
}
