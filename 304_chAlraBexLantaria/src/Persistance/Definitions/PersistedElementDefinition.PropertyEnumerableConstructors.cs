using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
    public partial class PersistedElementDefinition<T>
    {
        public PersistedElementDefinition(IEnumerable<IPropertyDefinition<T>> propertyDefinitions, IPersistedElementDefinition parentDefinition)
            : this(typeof(T).Name, propertyDefinitions, parentDefinition, null)
        {
        }

        public PersistedElementDefinition(IEnumerable<IPropertyDefinition<T>> propertyDefinitions, Func<Guid, T> initializeObject, IPersistedElementDefinition parentDefinition)
            : this(typeof(T).Name, propertyDefinitions, initializeObject, parentDefinition, null)
        {
        }

        public PersistedElementDefinition(string type, IEnumerable<IPropertyDefinition<T>> propertyDefinitions, Func<Guid, T> initializeObject, IPersistedElementDefinition parentDefinition, string excludedParentDefinitionName1, string excludedParentDefinitionName2)
            : this(type, propertyDefinitions, initializeObject, parentDefinition, new[] { excludedParentDefinitionName1, excludedParentDefinitionName2 })
        {
        }

        public PersistedElementDefinition(string type, IPropertyDefinition<T> propertyDefinition, Func<T> initializeObject, IPersistedElementDefinition parentDefinition, params string[] excludedParentDefinitionNames)
            : this(type, new IPropertyDefinition[] { propertyDefinition }, initializeObject, parentDefinition, excludedParentDefinitionNames)
        {
        }
    }
}
