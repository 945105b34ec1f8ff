using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
    public partial class PersistedElementDefinition<T>
    {
        private readonly List<PersistedParentRelation> _parentRelations = new List<PersistedParentRelation>();

        public int Version { get; private set; }

        public IEnumerable<PersistedParentRelation> ParentRelations
        {
            get { return _parentRelations; }
        }

        public PersistedElementDefinition()
            : this(typeof(T).Name, new IPropertyDefinition[0], (IPersistedElementDefinition)null, null)
        {
        }

        public PersistedElementDefinition(string id, int version)
            : this(id, new IPropertyDefinition[0], (IPersistedElementDefinition)null, null)
        {
            Version = version;
        }

        public PersistedElementDefinition<T> AddProperty<TValue>(string name, Func<T, TValue> getItem, Action<T, TValue> setItem)
        {
            PropertiesDefinitions = PropertiesDefinitions.Concat(new IPropertyDefinition[] { new ObjectDefinition<T, TValue>(name, getItem, setItem) }).ToArray();
            return this;
        }

        public PersistedElementDefinition<T> DefinesParent<TParent>(Func<TParent, object> getContainer, Func<T, object> createContainerEntry, Func<TParent, object> getEntryType)
        {
            _parentRelations.Add(new PersistedParentRelation(typeof(TParent), typeof(T), p => getContainer((TParent)p), c => createContainerEntry((T)c), p => getEntryType((TParent)p)));
            return this;
        }
    }
}
