using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
    public partial class PersistedElementDefinition<T>
    {
        public PersistedElementDefinition(string type, IPropertyDefinition<T> propertyDefinition1, IPropertyDefinition<T> propertyDefinition2, IPropertyDefinition<T> propertyDefinition3,
            IPropertyDefinition<T> propertyDefinition4, Func<Guid, T> initializeObject, IPersistedElementDefinition parentDefinition = null)
            : this(type, new[] { propertyDefinition1, propertyDefinition2, propertyDefinition3, propertyDefinition4 }, initializeObject, parentDefinition, null)
        {
        }

        public PersistedElementDefinition(string type, IPropertyDefinition<T> propertyDefinition1,
            IPropertyDefinition<T> propertyDefinition2,
            IPropertyDefinition<T> propertyDefinition3,
            IPropertyDefinition<T> propertyDefinition4,
            IPropertyDefinition<T> propertyDefinition5,
            IPropertyDefinition<T> propertyDefinition6,
            IPropertyDefinition<T> propertyDefinition7,
            IPropertyDefinition<T> propertyDefinition8,
            IPropertyDefinition<T> propertyDefinition9,
            IPropertyDefinition<T> propertyDefinition10,
            IPropertyDefinition<T> propertyDefinition11,
            IPropertyDefinition<T> propertyDefinition12,
            IPropertyDefinition<T> propertyDefinition13,
            IPropertyDefinition<T> propertyDefinition14,
            IPropertyDefinition<T> propertyDefinition15,
            IPropertyDefinition<T> propertyDefinition16,
            Func<Guid, T> initializeObject, IPersistedElementDefinition baseDefinition = null)
            : this(type, new[] { propertyDefinition1, propertyDefinition2, propertyDefinition3, propertyDefinition4, propertyDefinition5, propertyDefinition6, propertyDefinition7, propertyDefinition8, propertyDefinition9, propertyDefinition10, propertyDefinition11, propertyDefinition12, propertyDefinition13, propertyDefinition14, propertyDefinition15, propertyDefinition16 }, initializeObject, baseDefinition, null)
        {
        }
    }
}
