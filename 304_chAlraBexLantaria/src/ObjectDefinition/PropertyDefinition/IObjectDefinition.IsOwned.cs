/*
 * Adds IsOwned to the definition of an object-valued property, for a defined object that holds a
 * reference to another object.
 */
using System;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition
{
    public partial interface IObjectDefinition : IPropertyDefinition
    {
        bool IsOwned { get; }
    }

    public partial interface IObjectDefinition<in T, TU> : IPropertyDefinition<T>, IObjectDefinition
        where T : ch.AlraBex.Lantaria.Persistance.Definitions.IDefinedObject
    {
    }
}
