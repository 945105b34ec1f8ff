using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
    public partial class PersistedElementDefinition<T>
    {
        public PersistedElementDefinition(Func<Guid, T> initializeObject)
            : this(typeof(T).Name, new IPropertyDefinition[0], initializeObject)
        {
        }

        public PersistedElementDefinition(string type, IEnumerable<IPropertyDefinition<T>> propertyDefinitions, IPersistedElementDefinition persistedElementDefinition)
            : this(type, propertyDefinitions, persistedElementDefinition, null)
        {
        }

        public PersistedElementDefinition(string name, IPropertyDefinition<T>[] properties, Func<Guid, T> constructorDelegate, IPersistedElementDefinition baseDefinition, IEnumerable<string> excludedParentDefinitionNames = null)
            : this(name, (IEnumerable<IPropertyDefinition>)properties, constructorDelegate, baseDefinition, excludedParentDefinitionNames)
        {
        }

        public PersistedElementDefinition(string type, IPersistedElementDefinition PersistanceDefinition, IEnumerable<string> excludedParentDefinitionNames = null)
            : this(type, new IPropertyDefinition[0], PersistanceDefinition, excludedParentDefinitionNames)
        {
        }

        public PersistedElementDefinition(string type, Func<Guid, T> initializeObject, IPersistedElementDefinition PersistanceDefinition, IEnumerable<string> excludedParentDefinitionNames = null)
            : this(type, new IPropertyDefinition[0], initializeObject, PersistanceDefinition, excludedParentDefinitionNames)
        {
        }

        public PersistedElementDefinition(string type, IPropertyDefinition<T> propertyDefinition, IPersistedElementDefinition PersistanceDefinition, IEnumerable<string> excludedParentDefinitionNames = null)
            : this(type, new IPropertyDefinition[] { propertyDefinition }, PersistanceDefinition, excludedParentDefinitionNames)
        {
        }

        public PersistedElementDefinition(string type, IPropertyDefinition<T> propertyDefinition, Func<Guid, T> initializeObject, IPersistedElementDefinition PersistanceDefinition, IEnumerable<string> excludedParentDefinitionNames = null)
            : this(type, new IPropertyDefinition[] { propertyDefinition }, initializeObject, PersistanceDefinition, excludedParentDefinitionNames)
        {
        }

        public PersistedElementDefinition(string type, IPropertyDefinition<T> propertyDefinition1, IPropertyDefinition<T> propertyDefinition2, IPropertyDefinition<T> propertyDefinition3, Func<Guid, T> initializeObject, IPersistedElementDefinition PersistanceDefinition, IEnumerable<string> excludedParentDefinitionNames = null)
            : this(type, new IPropertyDefinition[] { propertyDefinition1, propertyDefinition2, propertyDefinition3 }, initializeObject, PersistanceDefinition, excludedParentDefinitionNames)
        {
        }

        public PersistedElementDefinition<T> Property<TValue>(Expression<Func<T, TValue>> property, Action<ObjectDefinition<T, TValue>> configure = null)
        {
            PropertyInfo propertyInfo = (PropertyInfo)((MemberExpression)property.Body).Member;
            ObjectDefinition<T, TValue> definition = new ObjectDefinition<T, TValue>(propertyInfo.Name, property.Compile(), (o, v) => propertyInfo.SetValue(o, v, null));
            configure?.Invoke(definition);
            PropertiesDefinitions = PropertiesDefinitions.Concat(new IPropertyDefinition[] { definition }).ToArray();
            return this;
        }
    }
}
