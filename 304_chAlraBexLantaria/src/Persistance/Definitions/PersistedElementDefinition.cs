using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
    /// <summary>
    /// Element definition with its own property list, an optional parent whose properties it
    /// inherits, and factories to create instances with or without an id.
    /// </summary>
    public partial class PersistedElementDefinition<T> : ElementDefinition<T>, IPersistedElementDefinition<T> where T : IDefinedObject
    {
        #region Fields
        private Func<Guid, T> _initializeObject;
        private Func<T> _initializeObjectWithoutId;

        #endregion Fields

        #region Properties
        public IEnumerable<IPropertyDefinition> PropertiesDefinitions { get; protected set; }

        public IPersistedElementDefinition ParentDefinition { get; protected set; }

        public IEnumerable<string> ExcludedParentDefinitionNames { get; protected set; }

        public IEnumerable<string> CultureIndependentProperties { get; protected set; }

        public Func<T> DefaultObjectCreator
        {
            get { return _initializeObjectWithoutId; }
            set { _initializeObjectWithoutId = value; }
        }

        #endregion Properties

        #region Constructor

        public PersistedElementDefinition(string type, IEnumerable<IPropertyDefinition> propertiesDefinitions, 
            Func<Guid, T> initializeObject, IPersistedElementDefinition parentDefinition = null, IEnumerable<string> excludedParentDefinitionNames = null)
            : base(type)
        {
            // Only the factory matching the constructor is stored; the other stays null and its
            // InitializePersistedObject overload throws.
            Initialize(propertiesDefinitions, initializeObject, null, parentDefinition, excludedParentDefinitionNames);
        }

        public PersistedElementDefinition(string type, IEnumerable<IPropertyDefinition> propertiesDefinitions,
            Func<T> initializeObject, IPersistedElementDefinition parentDefinition = null, IEnumerable<string> excludedParentDefinitionNames = null)
            : base(type)
        {
            Initialize(propertiesDefinitions, null, initializeObject, parentDefinition, excludedParentDefinitionNames);
        }

        public PersistedElementDefinition(string type, IEnumerable<IPropertyDefinition> propertiesDefinitions, IPersistedElementDefinition parentDefinition = null, IEnumerable<string> excludedParentDefinitionNames = null)
            : base(type)
        {
            // Built without a factory, both Initialize overloads throw ArgumentException.
            Initialize(propertiesDefinitions, null, null, parentDefinition, excludedParentDefinitionNames);
        }

        public PersistedElementDefinition(Guid id, IEnumerable<IPropertyDefinition> propertiesDefinitions, Func<Guid, T> initializeObject, IPersistedElementDefinition parentDefinition = null)
            : this(id.ToString(), propertiesDefinitions, initializeObject, parentDefinition)
        {
        }

        public PersistedElementDefinition(string persistedClassName, IEnumerable<IPropertyDefinition<T>> properties, Func<Guid, T> ctor, IPersistedElementDefinition baseElementDefinition = null)
            : this(persistedClassName, properties, ctor, baseElementDefinition, null)
        {
        }

        public PersistedElementDefinition(string identifier, IEnumerable<IPropertyDefinition<T>> propertyDefinitions, Func<Guid, T> initializeObject, IEnumerable<string> cultureIndependentProperties, IPersistedElementDefinition persistedBaseElement)
            : this(identifier, propertyDefinitions, initializeObject, persistedBaseElement, null)
        {
            CultureIndependentProperties = cultureIndependentProperties ?? new string[0];
        }

        public PersistedElementDefinition(string identifier, IEnumerable<IPropertyDefinition> propertyDefinitions, IEnumerable<string> cultureIndependentProperties, IPersistedElementDefinition persistedBaseElement)
            : this(identifier, propertyDefinitions, persistedBaseElement, null)
        {
            CultureIndependentProperties = cultureIndependentProperties ?? new string[0];
        }

        public PersistedElementDefinition(string type, PropertyDefinitionCollection<T> propertyDefinitions, Func<T> createDelegate = null, IPersistedElementDefinition baseElement = null)
            : this(type, propertyDefinitions, createDelegate, baseElement, null)
        {
        }

        public PersistedElementDefinition(string type, IPropertyDefinition<T> propertyDefinitions, IPropertyDefinition<T> propertyDefinition2 = null, IPropertyDefinition<T> propertyDefinition3 = null,
            IPropertyDefinition<T> propertyDefinition4 = null, IPersistedElementDefinition baseElementDefinition = null)
            : this(type, new[] { propertyDefinitions, propertyDefinition2, propertyDefinition3, propertyDefinition4 }.Where(d => d != null).ToArray(), baseElementDefinition, null)
        {
        }

        public PersistedElementDefinition(string type, IPropertyDefinition<T> propertyDefinition, IPersistedElementDefinition parentDefinition)
            : this(type, new[] { propertyDefinition }, parentDefinition, null)
        {
        }

        #endregion Constructor

        #region Public methods

        /// <summary>
        /// Returns the merged parent and own definitions, one per name.
        /// </summary>
        public IEnumerable<IPropertyDefinition> GetDefinitions()
        {
            Dictionary<string, IPropertyDefinition> definitions = new Dictionary<string, IPropertyDefinition>();
            GetDefinitions(definitions);
            return definitions.Values;
        }

        public T InitializePersistedObject(Guid id)
        {
            if (_initializeObject == null)
            {
                throw new ArgumentException("_Initializer is not defined; create the Node object with a constructor method");
            }

            return _initializeObject(id);
        }

        public T InitializePersistedObject()
        {
            if (_initializeObjectWithoutId == null)
            {
                throw new ArgumentException("_Initializer is not defined; create the Node object with a constructor method");
            }

            return _initializeObjectWithoutId();
        }

        /// <summary>
        /// Order matters: parent definitions go in first, then the excluded names are removed, then
        /// own definitions overwrite any parent entry with the same name. Removing a name the
        /// parent lacks does nothing.
        /// </summary>
        public void GetDefinitions(Dictionary<string, IPropertyDefinition> definitions)
        {
            if (ParentDefinition != null)
            {
                ParentDefinition.GetDefinitions(definitions);

                foreach (string excludedParentDefinitionName in ExcludedParentDefinitionNames)
                {
                    definitions.Remove(excludedParentDefinitionName);
                }
            }

            // PropertiesDefinitions is enumerated without a null check, so a null list throws
            // here.
            foreach (IPropertyDefinition propertyDefinition in PropertiesDefinitions)
            {
                definitions[propertyDefinition.Name] = propertyDefinition;
            }
        }

        #endregion Public methods

        #region Private methods
        private void Initialize(IEnumerable<IPropertyDefinition> propertiesDefinitions, Func<Guid, T> initializeObject, 
            Func<T> initializeObjectWithoutId, IPersistedElementDefinition parentDefinition, IEnumerable<string> excludedParentDefinitionNames)
        {
            _initializeObject = initializeObject;
            _initializeObjectWithoutId = initializeObjectWithoutId;
            PropertiesDefinitions = propertiesDefinitions;
            ParentDefinition = parentDefinition;
            // A null exclusion list becomes empty so the loop in GetDefinitions can run without a
            // null check.
            if (excludedParentDefinitionNames == null)
            {
                excludedParentDefinitionNames = new string[0];
            }
            ExcludedParentDefinitionNames = excludedParentDefinitionNames;
        }

        #endregion Private methods

        public T Initialize()
        {
            return InitializePersistedObject();
        }

        public T Initialize(Guid id)
        {
            return InitializePersistedObject(id);
        }
    }
}
