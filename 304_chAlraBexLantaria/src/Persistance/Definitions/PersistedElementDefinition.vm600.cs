using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
    public partial class PersistedElementDefinition<T>
    {
        public PersistedElementDefinition(Guid guid, IPropertyDefinition<T>[] propertyDefinitions, IPersistedElementDefinition baseElements)
            : this(guid.ToString(), (IEnumerable<IPropertyDefinition>)propertyDefinitions, baseElements, (IEnumerable<string>)null)
        {
        }

        public PersistedElementDefinition(string type, Func<IPropertyDefinition<T>[]> CreatePropertySet, Func<Guid, T> Factory, IPersistedElementDefinition ParentPersistedElementDefinition)
            : this(type, CreatePropertySet(), Factory, ParentPersistedElementDefinition, null)
        {
        }
    }
}
