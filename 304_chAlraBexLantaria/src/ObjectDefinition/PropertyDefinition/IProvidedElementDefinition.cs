using ch.AlraBex.Lantaria.Persistance;

namespace ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition
{
    /// <summary>
    /// Definition of an Element that will be defined by a predecessor Element, usually by its id 
    /// </summary>
    public interface IProvidedElementDefinition : IElementDefinition
    {
        /// <summary>
        /// returns the provided element
        /// </summary>
        /// <param name="value"></param>
        /// <param name="deserializedReference"></param>
        /// <returns></returns>
        object GetProvidedObjectFromProvider(object value, object deserializedReference);

        /// <summary>
        /// Provides the object that can create an instance of the provided element
        /// </summary>
        /// <param name="objectToPersist"></param>
        /// <returns></returns>
        IIdentifiableDefinedObject GetProviderObject(IProvidedObject objectToPersist);

        /// <summary>
        /// Find the object that provides the information about the provided element.
        /// e.g.: Provide the equipmentGuid that will be used to create an equipment 
        /// </summary>
        /// <param name="objectToPersist"></param>
        /// <param name="providerNode"></param>
        /// <returns></returns>
        object GetProviderObjectReference(IProvidedObject objectToPersist, IIdentifiableDefinedObject providerNode);
    }
}
