using System;
using System.Collections.Generic;
using System.Reflection;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
    public partial class PersistedElementDefinition<T>
    {
        public PersistedElementDefinition(Guid guid, IPropertyDefinition<T>[] propertyDefinitions, IPersistedElementDefinition baseElements)
            : this(guid.ToString(), propertyDefinitions, baseElements, null)
        {
        }

        public PersistedElementDefinition(string type, Func<IPropertyDefinition<T>[]> CreatePropertySet, Func<Guid, T> Factory, IPersistedElementDefinition ParentPersistedElementDefinition)
            : this(type, CreatePropertySet(), Factory, ParentPersistedElementDefinition, null)
        {
        }

        public PersistedElementDefinition(IPersistedElementDefinition parentDefinition)
            : this(typeof(T).Name, new IPropertyDefinition[0], CreateGuidConstructorFactory(), parentDefinition, null)
        {
        }

        private static Func<Guid, T> CreateGuidConstructorFactory()
        {
            if (typeof(T).IsAbstract)
            {
                return null;
            }
            ConstructorInfo constructor = typeof(T).GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(Guid) }, null);
            if (constructor == null)
            {
                return null;
            }
            return id => (T)constructor.Invoke(new object[] { id });
        }
    }
}
