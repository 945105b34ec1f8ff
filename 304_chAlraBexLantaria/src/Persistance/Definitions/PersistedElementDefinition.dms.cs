using System;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
    public partial class PersistedElementDefinition<T>
    {
        public PersistedElementDefinition(Type persisterType)
            : this((PersistedElementDefinition<T>)Activator.CreateInstance(persisterType, true))
        {
        }

        private PersistedElementDefinition(PersistedElementDefinition<T> persister)
            : base(persister.Type)
        {
            Initialize(persister.PropertiesDefinitions, persister._initializeObject, persister._initializeObjectWithoutId, persister.ParentDefinition, persister.ExcludedParentDefinitionNames);
            CultureIndependentProperties = persister.CultureIndependentProperties;
        }
    }
}
