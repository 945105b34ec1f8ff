/*
 * Defines an element that is obtained from a provider object rather than built directly. Three
 * delegates find the provider of a T, compute a reference value from the T and its provider, and
 * rebuild a T from a provider and a reference. The object-typed interface methods cast their
 * arguments to T, TU and TV and call those delegates.
 */
using System;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Persistance.Definitions.Types
{
    public class ProvidedElementDefinition<T, TU, TV> : ElementDefinition<T>, IProvidedElementDefinition
        where T : IProvidedObject where TU : IIdentifiableDefinedObject
    {
        public Func<T, TU> GetProviderNode { get; }
        public Func<T, TU, TV> GetProviderNodeReference { get; }
        public Func<TU, TV, T> GetProvidedNodeFromProvider { get; }

        public ProvidedElementDefinition(string type,
            Func<T, TU> getProviderNode,
            Func<T, TU, TV> getProviderNodeReference,
            Func<TU, TV, T> getProvidedNodeFromProvider)
            : base(type)
        {
            GetProviderNode = getProviderNode;
            GetProviderNodeReference = getProviderNodeReference;
            GetProvidedNodeFromProvider = getProvidedNodeFromProvider;
        }

        public object GetProvidedObjectFromProvider(object value, object deserializedReference)
        {
            // Reverses GetProviderObjectReference: given a provider and a reference it produced,
            // the delegate returns the provided object.
            return GetProvidedNodeFromProvider((TU)value, (TV)deserializedReference);
        }

        public IIdentifiableDefinedObject GetProviderObject(IProvidedObject objectToPersist)
        {
            return GetProviderNode((T)objectToPersist);
        }

        public object GetProviderObjectReference(IProvidedObject objectToPersist, IIdentifiableDefinedObject providerNode)
        {
            return GetProviderNodeReference((T)objectToPersist, (TU)providerNode);
        }
    }
}
