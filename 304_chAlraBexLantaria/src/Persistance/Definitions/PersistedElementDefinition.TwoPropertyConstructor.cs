using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
    public partial class PersistedElementDefinition<T>
    {
        public PersistedElementDefinition(string type, IPropertyDefinition<T> propertyDefinition1, IPropertyDefinition<T> propertyDefinition2, Func<Guid, T> initializeObject, IPersistedElementDefinition parentDefinition)
            : this(type, new IPropertyDefinition[] { propertyDefinition1, propertyDefinition2 }, initializeObject, parentDefinition, null)
        {
        }
    }
}
