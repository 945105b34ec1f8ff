using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.Persistance.Engine;

/// <summary>
/// Interface that describes a persistance engine able to save and load object to
/// XML documents.
/// </summary>
[CLSCompliant(false)]
public interface IPersistanceEngine
{
    /// <summary>
    /// Tries to create a (deep) copy of an object that has been reloaded from
    /// the input document.
    /// </summary>
    /// <typeparam name="T">The type of object to reload (must implement IDefinedObject).</typeparam>
    /// <param name="document">The input document.</param>
    /// <param name="hasBeenConverted">True if the object has been converted to a new format.</param>
    /// <param name="unresolvedRequests">Collection of unresolved referencing requests.</param>
    /// <param name="convertIfOlder">True if the persistance upgrader must be used to convert the object if required.</param>
    /// <param name="enforceHash">True to ensure that the signature hash value of the loaded object matches the original one.</param>
    /// <returns>A load version of the input object.</returns>
    T Load<T>(XDocument document, out bool hasBeenConverted, out IEnumerable<ReferencingRequest> unresolvedRequests, bool convertIfOlder = true, bool enforceHash = true)
        where T : IDefinedObject;

    /// <summary>
    /// Loads multiple objects from documents.
    /// </summary>
    /// <typeparam name="T">The type of objects to load.</typeparam>
    /// <param name="documents">The documents to load.</param>
    /// <param name="hasBeenConverted">
    /// Filled with a boolean for each loaded object, indicates if it has been
    /// converted to the latest version.
    /// </param>
    /// <param name="unresolvedRequests">
    /// Collection of unresolved request if some objects were referencing correctly,
    /// otherwise will be empty (and MUST not be null but empty).
    /// </param>
    /// <param name="convertIfOlder">True to allow loading of older objects.</param>
    /// <param name="enforceHash">True to ensure that the loaded object has the correct signature hash value.</param>
    /// <returns>
    /// A collection of tuples representing the association between loaded
    /// document and the loaded object.
    /// </returns>
    IEnumerable<Tuple<XDocument, T>> LoadMultiple<T>(IEnumerable<XDocument> documents, out bool[] hasBeenConverted, out IEnumerable<ReferencingRequest> unresolvedRequests, bool convertIfOlder = true, bool enforceHash = true)
        where T : IDefinedObject;

    /// <summary>
    /// Returns an XML document representing a managed serialized storage of the object
    /// given.
    /// </summary>
    /// <typeparam name="T">The type of obect to persist.</typeparam>
    /// <param name="objectToPersist">The object being persisted.</param>
    /// <param name="upgradeManager">
    /// The upgrade manager from which to query the latest version of the object
    /// being serialized.
    /// </param>
    /// <param name="rootElementName">The name of the element that contains whom the serial number of the object.</param>
    /// <param name="filters">Filters to apply when persisting the object.</param>
    XDocument Save<T>(T objectToPersist, PersistanceUpgradeManager upgradeManager, string rootElementName = null, PersistanceFilterSet filters = null)
        where T : IDefinedObject;

    /// <summary>
    /// Converts an older document to the latest representation.
    /// </summary>
    /// <param name="document">The document to upgrade.</param>
    /// <param name="hasBeenConverted">Indicate whether or not the document has been upgraded to the latest representation.</param>
    /// <returns>The new document (the older one might not have been uselt modified).</returns>
    XDocument UpdateDocument(XDocument document, out bool hasBeenConverted);

    /// <summary>
    /// Returns a boolean indicating whether the stream given is a valid XML document
    /// that can later be reloaded by this persistance engine.
    /// </summary>
    bool IsValid(XDocument document);

    /// <summary>
    /// Allows to register specific enum type for persistance.
    /// </summary>
    /// <typeparam name="T">The type of enum.</typeparam>
    /// <param name="key">Key of the enum conveted persisted with the data (allows to fully define the enum member to be additve to an enumeration with the same name).</param>
    /// <exception cref="ArgumentException">Thrown is the type given in parameter is not an enumeration.</exception>
    void RegisterEnum<T>(string key) where T : struct, IConvertible;

    /// <summary>
    /// Registers a serializer for a specific type. If a serializer for this type
    /// already exists it is overriden.
    /// </summary>
    /// <typeparam name="T">The type of object that the serializer can serialize.</typeparam>
    /// <param name="serializer">The serializer to register.</param>
    /// <exception cref="ArgumentException">Thrown if for some reason the serializer is not valid for this type.</exception>
    void RegisterSerializer<T>(IValueSerializer<T> serializer);

    /// <summary>
    /// Returns all the known types for this persistance manager.
    /// </summary>
    IEnumerable<Type> GetBasicKnownTypes();
}
