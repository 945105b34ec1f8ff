using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.Persistance.Engine;

/// <summary>
/// Interface that must b e implemented by all persistance managers.
/// </summary>
[CLSCompliant(false)]
public interface IPersistanceManager
{
    /// <summary>
    /// Gets the element definition registry used by this instance of the persistance manager.
    /// </summary>
    PersistedElementDefinitionRegistry ElementDefinitionRegistry
    { get; }

    /// <summary>
    /// Gets the StructureUpdater manager.
    /// </summary>
    StructureUpdaterManager StructureUpdaterManager
    { get; }

    /// <summary>
    /// Gets the upgrade manager for this persistance managed.
    /// </summary>
    PersistanceUpgradeManager UpgradeManager
    { get; }

    /// <summary>
    /// Gets the name of the manager.
    /// </summary>
    string Name
    { get; }

    #region Load

    /// <summary>
    /// Loads an object from a stream.
    /// </summary>
    /// <param name="inputStream">The stream containing the object.</param>
    /// <param name="hasBeenConverted">True if the xml document as had to be update before retreiving data: indicating a change in the persistance format (will be updated to the latest) implying the output will need to be persisted again.</param>
    /// <param name="convertIfOlder">True if an old version of the object must be converted before being loaded.</param>
    /// <param name="enforceHash">True to ensure that the signature hash value of the loaded object matches the original one.</param>
    T Load<T>(Stream inputStream, out bool hasBeenConverted, bool convertIfOlder = true, bool enforceHash = true) where T : IDefinedObject;

    /// <summary>
    /// Loads an object from a stream. This call might result in unresolved references to
    /// other objects within the loaded configuration. In this case an event consumer
    /// is returned name <paramref name="unresolvedReferencingRequests"/> that should
    /// be iterated for a later resolution.
    /// </summary>
    /// <param name="inputStream">The stream containing the object.</param>
    /// <param name="hasBeenConverted">True if the xml document as had to be update before retreiving data: indicating a change in the persistance format (will be updated to the latest) implying the output will need to be persisted again.</param>
    /// <param name="unresolvedReferencingRequests">Enumerable that contains all the referencing request that still need to be resolved. Could be empty, but never null.</param>
    /// <param name="convertIfOlder">True if an old version of the object must be converted before being loaded.</param>
    /// <param name="enforceHash">True to ensure that the signature hash value of the loaded object matches the original one.</param>
    T Load<T>(Stream inputStream, out bool hasBeenConverted, out IEnumerable<ReferencingRequest> unresolvedReferencingRequests, bool convertIfOlder = true, bool enforceHash = true) where T : IDefinedObject;

    /// <summary>
    /// Loads an object from a preloaded XDocument object. This call might result in unresolved references to
    /// other objects within the loaded configuration. In this case an event consumer
    /// is returned name <paramref name="unresolvedReferencingRequests"/> that should
    /// be iterated for a later resolution.
    /// </summary>
    /// <param name="xDocument">The pre-loaded document that describes the object being deserialized.</param>
    /// <param name="hasBeenConverted">True if the xml document as had to be update before retreiving data: indicating a change in the persistance format (will be updated to the latest) implying the output will need to be persisted again.</param>
    /// <param name="unresolvedReferencingRequests">Enumerable that contains all the referencing request that still need to be resolved. Could be empty, but never null.</param>
    /// <param name="convertIfOlder">True if an old version of the object must be converted before being loaded.</param>
    /// <param name="enforceHash">True to ensure that the signature hash value of the loaded object matches the original one.</param>
    T Load<T>(XDocument xDocument, out bool hasBeenConverted, out IEnumerable<ReferencingRequest> unresolvedReferencingRequests, bool convertIfOlder = true, bool enforceHash = true) where T : IDefinedObject;

    /// <summary>
    /// Loads multiple objects from streams.
    /// </summary>
    /// <typeparam name="T">The type of objects to load</typeparam>
    /// <param name="inputStream">The streams to load.</param>
    /// <param name="hasBeenConverted">Filled with a boolean for each loaded object, indicates if it has been converted to the latest version.</param>
    /// <param name="unresolvedReferencingRequests">Collection of unresolved referencing request.</param>
    /// <param name="convertIfOlder">True to allow loading of older object.</param>
    /// <param name="enforceHash">True to ensure that the loaded object has the correct signature hash value.</param>
    /// <returns>A collection of tuples representing the association between loaded document and the loaded object.</returns>
    IEnumerable<Tuple<Stream, T>> LoadMultiple<T>(IEnumerable<Stream> inputStream, out bool[] hasBeenConverted, out IEnumerable<ReferencingRequest> unresolvedReferencingRequests, bool convertIfOlder = true, bool enforceHash = true) where T : IDefinedObject;

    /// <summary>
    /// Loads multiple objects from streams.
    /// </summary>
    /// <typeparam name="T">The type of objects to load</typeparam>
    /// <param name="xDocuments">The streams to load.</param>
    /// <param name="hasBeenConverted">Filled with a boolean for each loaded object, indicates if it has been converted to the latest version.</param>
    /// <param name="unresolvedReferencingRequests">Collection of unresolved referencing request.</param>
    /// <param name="convertIfOlder">True to allow loading of older object.</param>
    /// <param name="enforceHash">True to ensure that the loaded object has the correct signature hash value.</param>
    IEnumerable<Tuple<XDocument, T>> LoadMultiple<T>(IEnumerable<XDocument> xDocuments, out bool[] hasBeenConverted, out IEnumerable<ReferencingRequest> unresolvedReferencingRequests, bool convertIfOlder = true, bool enforceHash = true) where T : IDefinedObject;

    #endregion

    /// <summary>
    /// Returns a boolean indicating whether the stream given is a valid XML document
    /// that can later be reloaded by this persistance manager.
    /// </summary>
    bool IsValid(XDocument document);

    #region Save

    /// <summary>
    /// Saves the object given to a stream. If the base object is not configured for
    /// serialization an expetion will be thrown.
    /// </summary>
    /// <param name="outputStream">Stream where to save the objects.</param>
    /// <param name="objectToSerialize">The object to serialize.</param>
    /// <param name="includeHeaders">True to save the application headers informations.</param>
    /// <param name="specificRootName">Specific name to give to the root XML document node. If null will be used the default one.</param>
    /// <param name="filters">Filters to use when saving the document.</param>
    void Save<T>(Stream outputStream, T objectToSerialize, bool includeHeaders = true, string specificRootName = null, PersistanceFilterSet filters = null) where T : IDefinedObject;

    /// <summary>
    /// Saves the object given to a xml output.
    /// </summary>
    /// <param name="writer">The xml output where to save the object.</param>
    /// <param name="objectToSerialize">The object to serialize.</param>
    /// <param name="namespaceToUse">The xml namespace to use for this serialization.</param>
    /// <param name="specificRootName">Specific name to give to the root XML document node. If null will be used the default one.</param>
    /// <param name="filters">Filters to use when saving the document.</param>
    void Save<T>(XmlWriter writer, T objectToSerialize, XNamespace namespaceToUse, string specificRootName = null, PersistanceFilterSet filters = null) where T : IDefinedObject;

    #endregion

    /// <summary>
    /// Returns all the known types for this persistance manager.
    /// </summary>
    IEnumerable<Type> GetBasicKnownTypes();
}
