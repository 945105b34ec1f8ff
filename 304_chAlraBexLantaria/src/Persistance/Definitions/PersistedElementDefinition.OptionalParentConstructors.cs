using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
    public partial class PersistedElementDefinition<T>
    {
        public PersistedElementDefinition(string type, IPropertyDefinition<T> propertyDefinition1, IPropertyDefinition<T> propertyDefinition2, IPropertyDefinition<T> propertyDefinition3,
            Func<T> initializeObject, IPersistedElementDefinition parentDefinition = null)
            : this(type, new IPropertyDefinition[] { propertyDefinition1, propertyDefinition2, propertyDefinition3 }, initializeObject, parentDefinition, null)
        {
        }

        public PersistedElementDefinition(string type, IPropertyDefinition<T> propertyDefinition, Func<Guid, T> initializeObject, IPersistedElementDefinition parent, params string[] excludedParentDefinitionNames)
            : this(type, new IPropertyDefinition[] { propertyDefinition }, initializeObject, parent, excludedParentDefinitionNames)
        {
        }
    }
}
