using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.CodedObjects;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition
{
    /// <summary>
    /// Definition for XML serialization purpose of a C# - Type
    /// </summary>
    public interface IPersistedElementDefinition : IElementDefinition
    {
        /// <summary>
        /// Get direct property children
        /// </summary>
        IEnumerable<IPropertyDefinition> PropertiesDefinitions { get; }
        /// <summary>
        /// Structure parent.
        /// </summary>
        IPersistedElementDefinition ParentDefinition { get; }

        /// <summary>
        /// Names of the property definitions to exclude
        /// </summary>
        IEnumerable<string> ExcludedParentDefinitionNames { get; }

        /// <summary>
        /// Creates all children of the Declared Object
        /// </summary>
        /// <returns>All children definitions of this Node</returns>
        IEnumerable<IPropertyDefinition> GetDefinitions();

        /// <summary>
        /// Collect all IPropertyDefinition from Parents
        /// </summary>
        /// <param name="definitions"></param>
        void GetDefinitions(Dictionary<string, IPropertyDefinition> definitions);
    }

    /// <summary>
    /// Definition of the serializable properties of a C# - Type
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IPersistedElementDefinition<out T> : IPersistedElementDefinition where T : IDefinedObject
    {
        /// <summary>
        /// Creates a new instance of the defined object
        /// </summary>
        /// <returns>The constructed object</returns>
        T Initialize();

        /// <summary>
        /// Creates a new instance of the defined object with the given id
        /// </summary>
        /// <returns>The constructed object</returns>
        T Initialize(Guid id);
    }
}
