/*
 * Definitions that link a persisted type name to a CLR type. A persisted definition lists its
 * property definitions, can chain to a parent definition, can exclude some of the parent's names,
 * and creates new instances, optionally with a given id. A provided definition instead resolves
 * objects through a provider object and a reference to it. Identifiable objects add a Guid id.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
    public interface IElementDefinition
    {
        string Type { get; }
        Type ObjectType { get; }
    }

    public interface IPersistedElementDefinition : IElementDefinition
    {
        IEnumerable<Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition> GetDefinitions();
        /// <summary>
        /// Fills a dictionary supplied by the caller, keyed by string, instead of returning a new
        /// sequence.
        /// </summary>
        void GetDefinitions(Dictionary<string, Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition> definitions);
        IPersistedElementDefinition ParentDefinition { get; }
        IEnumerable<Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition> PropertiesDefinitions { get; }
        IEnumerable<string> ExcludedParentDefinitionNames { get; }
    }

    public interface IPersistedElementDefinition<out T> : IPersistedElementDefinition where T:IDefinedObject
    {
        T Initialize();
        T Initialize(Guid id);
    }

    public interface IProvidedElementDefinition : IElementDefinition
    {
        object GetProvidedObjectFromProvider(object value, object deserializedReference);
        IIdentifiableDefinedObject GetProviderObject(IProvidedObject objectToPersist);
        object GetProviderObjectReference(IProvidedObject objectToPersist, IIdentifiableDefinedObject providerNode);
    }

    public interface IIdentifiableDefinedObject : IDefinedObject, IDefinitionCapableObject
    {
        Guid Id { get; }
    }
}
