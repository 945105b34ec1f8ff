using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine.ReferenceSolver;

namespace ch.AlraBex.Lantaria.Persistance.Engine
{
    /// <summary>
    /// This class is used to register element definition from XML
    /// </summary>
    [CLSCompliant(false)]
    public partial class PersistedElementDefinitionRegistry
    {
        /// <summary>
        /// Keyed by the XML tag name; registering the same tag again replaces the earlier
        /// definition.
        /// </summary>
        private readonly Dictionary<string, IElementDefinition> _elementDictionary = new Dictionary<string, IElementDefinition>();
        /// <summary>
        /// Stays null until SetPersistanceEngine is called; RegisterSerializer and RegisterEnum
        /// need it set first.
        /// </summary>
        private IPersistanceEngine _persistanceEngine;

        /// <summary>
        /// Initialize the persistance engine
        /// </summary>
        /// <param name="persistanceEngine">persistence engine</param>
        public void SetPersistanceEngine(IPersistanceEngine persistanceEngine)
        {
            _persistanceEngine = persistanceEngine ?? throw new ArgumentNullException(nameof(persistanceEngine));
        }
        
        /// <summary>
        /// Retreive the element definition of an element by its tag name in the XML declaration.
        /// </summary>
        /// <param name="type">element definition name</param>
        /// <returns>associated element definition</returns>
        public IElementDefinition GetDefinition(string type)
        {
            // An unknown tag yields null rather than an exception.
            if (_elementDictionary.ContainsKey(type))
            {
                return _elementDictionary[type];    
            }
            return null;
        }

        /// <summary>
        /// Retreive the element definition of an CLR object based on its type.
        /// </summary>
        /// <param name="type">object type to match with its definition</param>
        /// <returns>associated element definition</returns>
        public IElementDefinition GetDefinition(Type type)
        {
            // Linear scan; if several definitions share an ObjectType, whichever the dictionary
            // enumerates first is returned.
            return _elementDictionary.Where(e => e.Value.ObjectType == type).Select(e => e.Value).FirstOrDefault();
        }

        /// <summary>
        /// Register a new element definition.
        /// </summary>
        /// <param name="definition">element definition value</param>
        public void RegisterDefinition(IElementDefinition definition)
        {
            if (definition == null)
            {
                throw new ArgumentNullException(nameof(definition));
            }
            _elementDictionary[definition.Type] = definition;
        }

        /// <summary>
        /// Register an serializer for a user defined type
        /// </summary>
        /// <typeparam name="T">Type to serialized</typeparam>
        /// <param name="serializer">Serializer of the value</param>
        public void RegisterSerializer<T>(IValueSerializer<T> serializer)
        {
            _persistanceEngine.RegisterSerializer(serializer);
        }

        /// <summary>
        /// Register an Enum to the list of persisted elements
        /// </summary>
        /// <typeparam name="T">Enum type</typeparam>
        /// <param name="enumKey">Key of the enum to persist</param>
        public void RegisterEnum<T>(string enumKey) where T : struct, IConvertible
        {
            // The struct and IConvertible constraints still admit non-enum types such as int, so
            // this check is done at run time.
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("The generic type must be an enum");
            }

            _persistanceEngine.RegisterEnum<T>(enumKey);
        }

        /// <summary>
        /// Cleanup all the registred definition of elements
        /// </summary>
        public void Clear()
        {
            // Only definitions are removed; the engine and ReferenceSolverManager are kept.
            _elementDictionary.Clear();
        }

        /// <summary>
        /// Get teh manager of reference
        /// </summary>
        public ReferenceSolverManager ReferenceSolverManager { get; } = new ReferenceSolverManager();
    }
}
