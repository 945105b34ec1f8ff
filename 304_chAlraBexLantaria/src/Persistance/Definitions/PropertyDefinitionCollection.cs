using System.Collections.Generic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
    public class PropertyDefinitionCollection<T> : List<IPropertyDefinition<T>> where T : IDefinedObject
    {
    }
}
