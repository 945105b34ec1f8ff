using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
    public partial class PersistedElementDefinition<T>
    {
        public PersistedElementDefinition(string type, Func<Guid, T> initializeObject, IPersistedElementDefinition parentDefinition)
            : this(type, new IPropertyDefinition[0], initializeObject, parentDefinition, null)
        {
        }
    }
}
