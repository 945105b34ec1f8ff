using System;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition
{
    /// <summary>
    /// Name and value type of a persisted property.
    /// </summary>
    public partial interface IPropertyDefinition
    {
    }
}
