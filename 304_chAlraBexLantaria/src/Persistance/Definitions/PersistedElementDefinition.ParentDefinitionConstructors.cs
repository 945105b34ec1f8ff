using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
    public partial class PersistedElementDefinition<T>
    {
        public PersistedElementDefinition(string type, IPropertyDefinition<T> propertyDefinition1, IPropertyDefinition<T> propertyDefinition2, IPropertyDefinition<T> propertyDefinition3,
            IPersistedElementDefinition parentDefinition)
            : this(type, new[] { propertyDefinition1, propertyDefinition2, propertyDefinition3 }, parentDefinition, null)
        {
        }

        public PersistedElementDefinition(string type, IPropertyDefinition<T> propertyDefinition, Func<Guid, T> initializeObject, IPersistedElementDefinition parentDefinition)
            : this(type, new[] { propertyDefinition }, initializeObject, parentDefinition, null)
        {
        }

        public PersistedElementDefinition(string type, IPropertyDefinition<T> propertyDefinition1, IPropertyDefinition<T> propertyDefinition2, IPropertyDefinition<T> propertyDefinition3,
            Func<Guid, T> initializeObject, IPersistedElementDefinition parentDefinition)
            : this(type, new[] { propertyDefinition1, propertyDefinition2, propertyDefinition3 }, initializeObject, parentDefinition, null)
        {
        }
    }
}
