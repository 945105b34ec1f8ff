/*
 * Rebuilds object graphs from persisted XML documents and upgrades such documents to the current
 * package versions. A parse resets two shared tables (Initialize), applies structure changes,
 * optionally checks the body hash, and runs version upgrades in Update. It then parses the Element
 * named Root recursively: ParseObject dispatches each property definition to the object,
 * collection or dictionary handler. Identifiable objects are recorded by Id, while non-owned and
 * provider references are queued by target Id. SolveReferences runs only after the whole tree is
 * read, applies the queued assignments and returns those it cannot resolve. UpdateDocument
 * upgrades without building objects, then rewrites the Packages node and the hash.
 */
using ch.AlraBex.Lantaria.Exceptions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml
{
    /// <summary>
    ///     Knows how to parse a persisted document and revert a serialized object
    /// </summary>
    public class XmlPersistanceReadEngine : IDisposable
    {
        #region Private Fields

        private readonly StructureUpdaterManager _structureUpdaterManager;
        private readonly PersistanceUpgradeManager _upgradeManager;
        private readonly PersistedElementDefinitionRegistry _persistedElementDefinitionRegistry;
        private readonly XmlSerializersManager _serializerManager;

        /// <summary>
        /// Every object parsed with a valid Id, keyed by that Id; ParsePersistedObject fills it and
        /// SolveReferences reads it. Initialize replaces it at the start of each parse call.
        /// </summary>
        private Dictionary<Guid, object> _deserializedObject;
        /// <summary>
        /// Pending assignments keyed by the Id of the object they wait for. Each list holds one
        /// request per referencing property, collection item or provided object, applied in
        /// SolveReferences.
        /// </summary>
        private Dictionary<Guid, List<ReferencingRequest>> _objectsRequiringAssignments;
        /// <summary>
        /// The document being read, as passed in before structure changes; each ReferencingRequest
        /// captures it so unresolved requests can be traced to their source.
        /// </summary>
        private XDocument _currentSourceDocument;
        private static Logger _logger = LoggerProvider.GetLogger("XmlPersistanceParseEngine");

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlPersistanceReadEngine"/> class.
        /// </summary>
        /// <param name="structureUpdaterManager">The structure updater.</param>
        /// <param name="upgradeManager">The upgrade manager.</param>
        /// <param name="persistedElementDefinitionRegistry">The definition registry.</param>
        /// <param name="serializerManager">The serializer manager.</param>
        /// <exception cref="System.ArgumentNullException">
        /// one of the parameters is null
        /// </exception>
        public XmlPersistanceReadEngine(
            StructureUpdaterManager structureUpdaterManager,
            PersistanceUpgradeManager upgradeManager,
            PersistedElementDefinitionRegistry persistedElementDefinitionRegistry,
            XmlSerializersManager serializerManager)
        {
            // Every dependency is required; a null argument throws before any field is used.
            _structureUpdaterManager = structureUpdaterManager ?? throw new ArgumentNullException("structureUpdaterManager");
            _upgradeManager = upgradeManager ?? throw new ArgumentNullException("upgradeManager");
            _persistedElementDefinitionRegistry = persistedElementDefinitionRegistry ?? throw new ArgumentNullException("persistedElementDefinitionRegistry");
            _serializerManager = serializerManager ?? throw new ArgumentNullException("serializerManager");
        }

        #endregion

        /// <summary>
        ///     Checks the hash of the document.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <returns>true if the hash is valid</returns>
        // ReSharper disable once InconsistentNaming
        public static bool IsHashValid(XDocument document)
        //*************************************************************************
        {
            if (document?.Root == null)
            {
                return false;
            }

            // The hashed body is the MessageBody child if present, otherwise the first Element
            // child; UpdateDocument rehashes the same choice.
            var messageElement = document.Root.Element("MessageBody")
                ?? document.Root.Element("Element");

            // A missing MessageBodyHash attribute yields null, which never equals the generated
            // Base64 string, so the document is reported invalid.
            return document.Root != null
                && messageElement != null
                && (document.Root.Attribute("MessageBodyHash")?.Value
                    == XmlPersistanceUtils.GenerateMessageBodyHash(messageElement));
        } //*** XmlPersistanceReadEngine.IsHashValid

        /// <summary>
        ///  Parses the document given in parameter.
        /// </summary>
        /// <param name="document">The document to parse.</param>
        /// <param name="convertIfOlder">define if the parse must operate version conversion</param>
        /// <param name="hasBeenConverted">true if any conversion has been done upon version reading</param>
        /// <param name="unresolvedRequests">requests to parent element that could not be processed (parent hasn't been serialized)</param>
        /// <param name="enforceHash">define if the checksum is to be enforced.</param>
        /// <returns>the parsed object</returns>
        /// <exception cref="System.ArgumentNullException">document is null</exception>
        /// <exception cref="ch.AlraBex.Lantaria.Exceptions.InvalidVersionException">xml is too old</exception>
        /// <exception cref="ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceParsingException">
        /// parsing has failed
        /// </exception>
        public T Parse<T>(XDocument document, bool convertIfOlder, out bool hasBeenConverted, out IEnumerable<ReferencingRequest> unresolvedRequests, bool enforceHash = true)
            where T : IDefinedObject
        //*************************************************************************
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            // Fresh tables per call, so Ids and pending requests from an earlier parse cannot
            // resolve against this one.
            Initialize();

            try
            {
                _currentSourceDocument = document;

                // Structure changes run before the hash check, so the hash is compared against the
                // restructured document, not the raw input.
                var xmlDocument = _structureUpdaterManager.ProcessStructureChanges(document);

                if (enforceHash)
                {
                    CheckHash(xmlDocument);
                }

                // Update throws InvalidVersionException for a too old (when conversion is off) or
                // too recent document; the catch below rethrows it unwrapped, while every other
                // failure is wrapped.
                xmlDocument = Update(xmlDocument, convertIfOlder, out hasBeenConverted);

                // Only the Element whose Name is "Root" is parsed; if none exists,
                // firstElement is null and parsing fails inside ParsePersistedObject.
                var firstElement = xmlDocument.Root.Elements("Element").FirstOrDefault(e => e.Attribute("Name")?.Value == "Root");

                // The cast throws if the root object is not a T; that exception is wrapped like
                // any other parse failure.
                var deserializeObject = (T)ParsePersistedObject(firstElement);
                // Runs after the whole tree is parsed, so a reference may point to an object that
                // appears later in the document.
                unresolvedRequests = SolveReferences();
                return deserializeObject;
            }
            catch (InvalidVersionException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new XmlPersistanceParsingException(document, "Document parsing has failed", ex);
            }
        } //*** XmlPersistanceReadEngine.Parse

        /// <summary>
        /// Parses  all the specified documents.
        /// </summary>
        /// <param name="documents">The documents to parse</param>
        /// <param name="convertIfOlder">define if the parse must operate version conversion</param>
        /// <param name="hasBeenConverted">an array giving the conversion state for every document parsed</param>
        /// <param name="unresolvedRequests">requests to parent element that could not be processed (parent hasn't been serialized)</param>
        /// <param name="enforceHash">define if the checksum is to be enforced.</param>
        /// <typeparam name="T">type of object parsed</typeparam>
        /// <returns>a list of couple { XmlDocument, ParsedObject}</returns>
        /// <exception cref="System.ArgumentNullException">
        /// documents is null
        /// </exception>
        /// <exception cref="ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceParsingException">
        /// parsing of one of the documents has failed
        /// </exception>
        public IEnumerable<Tuple<XDocument, T>> ParseMultipleSources<T>(IEnumerable<XDocument> documents, bool convertIfOlder, out bool[] hasBeenConverted, out IEnumerable<ReferencingRequest> unresolvedRequests, bool enforceHash = true)
            where T : IDefinedObject
        //*************************************************************************
        {
            if (documents == null)
            {
                throw new ArgumentNullException("documents");
            }

            // Initialized once for all documents, so a reference in one document can resolve
            // against an object parsed from another, as long as the Ids do not repeat.
            Initialize();

            var parsedDocuments = new List<Tuple<XDocument, T>>();
            var index = 0;
            // The flag array has one slot per document, in input order; index++ is evaluated
            // before Update runs, so each document writes its own slot.
            hasBeenConverted = new bool[documents.Count()];

            foreach (var document in documents)
            {
                try
                {
                    _currentSourceDocument = document;
                    var xmlDocument = _structureUpdaterManager.ProcessStructureChanges(document);

                    if (enforceHash)
                    {
                        CheckHash(xmlDocument);
                    }

                    xmlDocument = Update(xmlDocument, convertIfOlder, out hasBeenConverted[index++]);

                    var firstElement = xmlDocument.Root.Elements("Element").FirstOrDefault(e => e.Attribute("Name")?.Value == "Root");

                    parsedDocuments.Add(new Tuple<XDocument, T>(document, (T)ParsePersistedObject(firstElement)));
                }
                catch (Exception ex)
                {
                    // Unlike Parse, any failure here, including InvalidVersionException, is
                    // wrapped, and the loop stops at the first failing document.
                    throw new XmlPersistanceParsingException(document, "Document parsing has failed", ex);
                }
            }

            // Resolution happens once after every document is parsed, and unresolved requests from
            // all documents are returned together.
            unresolvedRequests = SolveReferences();
            return parsedDocuments;
        }

        /// <summary>
        /// Update the document to the most recent persisting format (persistance and dependency updates).
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="hasBeenConverted">define if any version based conversion have been done</param>
        /// <param name="enforceHash">define if the checksum is to be enforced.</param>
        /// <returns>the xml document including all upgraded packages description</returns>
        public XDocument UpdateDocument(XDocument document, out bool hasBeenConverted, bool enforceHash = true)
        //*************************************************************************
        {
            try
            {
                var xmlDocument = _structureUpdaterManager.ProcessStructureChanges(document);

                if (enforceHash)
                {
                    CheckHash(xmlDocument);
                }

                // Conversion is always allowed here, so an old document is upgraded instead of
                // rejected; a too recent one still throws.
                xmlDocument = Update(xmlDocument, true, out hasBeenConverted);

                if (xmlDocument.Root == null)
                {
                    throw new InvalidOperationException();
                }

                var upgradeInformationNode = xmlDocument.Root.Element("Packages");

                // The Packages node is rebuilt from the upgrade manager so it lists the current
                // versions; if the document has none, the node is inserted as the first child of
                // the root.
                var newUpgradeInformationNode = _upgradeManager.BuildPackagesNode();
                if (upgradeInformationNode == null)
                {
                    xmlDocument.Root.AddFirst(newUpgradeInformationNode);
                }
                else
                {
                    upgradeInformationNode.ReplaceWith(newUpgradeInformationNode);
                }

                // Rehashed because the upgrades changed the body, on the same element the hash
                // check reads.
                var messageBody = xmlDocument.Root.Element("MessageBody") ?? xmlDocument.Root.Element("Element");
                if (messageBody != null)
                {
                    var hashVal = XmlPersistanceUtils.GenerateMessageBodyHash(messageBody);
                    xmlDocument.Root.SetAttributeValue("MessageBodyHash", hashVal);
                }

                return xmlDocument;
            }
            catch (Exception ex)
            {
                // Every failure, including version errors, is wrapped with the original document.
                throw new XmlPersistanceParsingException(document, "Document upgrade has failed", ex);
            }
        }

        /// <summary>
        ///     Clears this instance.
        /// </summary>
        public void Clear()
        {
            // The tables exist only after the first Initialize, hence the null-conditional calls.
            _objectsRequiringAssignments?.Clear();
            _deserializedObject?.Clear();
        } //*** XmlPersistanceReadEngine.Clear

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Clear();
        }

        /// <summary>
        /// Returns the document after all needed package upgrades and reports whether any ran. It
        /// rejects documents that need upgrading when conversion is off, and documents newer than
        /// the running packages.
        /// </summary>
        private XDocument Update(XDocument document, bool convertIfOlder, out bool hasBeenConverted)
        {
            var packageInfo = ParsePackageInfo(document);
            var upgradeNeeded = _upgradeManager.GetUpgradeToExecute(packageInfo);
            if (upgradeNeeded.Any())
            {
                // Upgrades are needed but not allowed, so the document cannot be read at its old
                // version.
                if (!convertIfOlder)
                {
                    throw new InvalidVersionException("Input document is too old for possible automatic upgrade", CompatibilityResult.TooOld);
                }
            }

            var currentPackageInfo = _upgradeManager.GetPackageVersionInfos();
            // Too recent means the document lists a known package at a higher version than the
            // running one, e.g. document P=2.0 against current P=1.5. Packages the current setup
            // does not list are ignored by this check.
            if (packageInfo.Any(packageInfo => currentPackageInfo.Any(cpi => cpi.Item1.Equals(packageInfo.Key) && cpi.Item2 < packageInfo.Value)))
            {
                throw new InvalidVersionException("Input document is too recent", CompatibilityResult.TooRecent);
            }

            // Upgrades run in the order returned by the manager, each receiving the previous one's
            // output.
            foreach (var packageUpgrade in upgradeNeeded)
            {
                document = packageUpgrade.Execute(document);
            }

            hasBeenConverted = upgradeNeeded.Any();
            return document;
        }

        private static void CheckHash(XDocument document)
        {
            if (!IsHashValid(document))
            {
                throw new InvalidConfigurationHashException();
            }
        }

        /// <summary>
        /// Must run before any parsing, since the parse helpers write to both tables without null
        /// checks.
        /// </summary>
        private void Initialize()
        {
            _objectsRequiringAssignments = new Dictionary<Guid, List<ReferencingRequest>>();
            _deserializedObject = new Dictionary<Guid, object>();
        }

        /// <summary>
        /// Applies every queued assignment whose target can be found and returns, without throwing,
        /// the requests whose target was not found.
        /// </summary>
        private IEnumerable<ReferencingRequest> SolveReferences()
        {
            var requests = new List<ReferencingRequest>();
            // Only Ids with at least one waiting request are processed.
            foreach (var objectWaitingForReference in _objectsRequiringAssignments.Where(o => o.Value.Any()))
            {
                // Objects parsed in this session take precedence; otherwise the registry's
                // reference solver is asked, which lets a reference point outside the parsed
                // documents.
                if (!_deserializedObject.TryGetValue(objectWaitingForReference.Key, out var requestedObject) &&
                    !_persistedElementDefinitionRegistry.ReferenceSolverManager.TryResolveReference(objectWaitingForReference.Key, out requestedObject))
                {
                    requests.AddRange(objectWaitingForReference.Value);
                    continue;
                }

                foreach (var objectToAssignWithReference in objectWaitingForReference.Value)
                {
                    // Each action is whatever the queuing code built: a property setter, a
                    // collection add, or a provider wrapper.
                    objectToAssignWithReference.AssignementAction(requestedObject);
                }
            }

            return requests;
        }

        private object ParsePersistedObject(XElement currentElement)
        {
            // A missing Type attribute throws a NullReferenceException here, which Parse
            // then wraps.
            var typeIndicationFromDescriptor = currentElement.Attribute("Type").Value;
            // The Id is optional; a value that is not a Guid is logged and treated as absent.
            var idAttribute = currentElement.Attribute("Id");
            Guid? id = null;
            if (idAttribute != null)
            {
                if (Guid.TryParse(idAttribute.Value, out var parsedGuid))
                    id = parsedGuid;
                else
                    _logger.Warning($"Guid of type from {idAttribute.Value} but a Serializable type was requested, ignore identifier identification", Array.Empty<object>());
            }

            // The Type attribute selects the registered definition that creates and fills the
            // object.
            var rawDefinition = _persistedElementDefinitionRegistry.GetDefinition(typeIndicationFromDescriptor);
            if (!(rawDefinition is IPersistedElementDefinition<IDefinedObject> definition))
            {
                var error = "Type was not registered: " + typeIndicationFromDescriptor;
                _logger.Error(error, Array.Empty<object>());
                throw new InvalidOperationException(error);
            }

            IDefinedObject deserializeObject;
            // Identifiable definitions require an Id and create the object with it; without one
            // the parse of this element throws.
            if (definition is IPersistedElementDefinition<IIdentifiableDefinedObject> identifiableDefinition)
            {
                if (!id.HasValue)
                {
                    throw new InvalidOperationException("Type was not defined as identifiable type but an ObjectId was given");
                }
                deserializeObject = identifiableDefinition.Initialize(id.Value);
            }
            else
            {
                deserializeObject = definition.Initialize();
            }

            // Properties are filled before the object is registered by Id. That is safe for
            // references to it, because those are only resolved later in SolveReferences.
            ParseObject(currentElement, definition, deserializeObject);

            if (id.HasValue)
            {
                // The same Id appearing twice in one parse session (across all documents for
                // ParseMultipleSources) is an error.
                if (_deserializedObject.ContainsKey(id.Value))
                {
                    var error = $"Class {id} was deserialize more than once, this is not expected";
                    _logger.Error(error, Array.Empty<object>());
                    throw new InvalidOperationException(error);
                }

                _deserializedObject[id.Value] = deserializeObject;
            }

            return deserializeObject;
        }

        private void ParseObject(XElement currentElement, IPersistedElementDefinition definition, IDefinedObject currentObject)
        {
            foreach (var propertyDefinition in definition.GetDefinitions())
            {
                // Definitions that match none of the three kinds are skipped without a message.
                switch (propertyDefinition)
                {
                    case IObjectDefinition objectPropertyDefinition:
                        ParseObjectProperty(currentElement, currentObject, objectPropertyDefinition);
                        break;
                    case ICollectionDefinition collectionPropertyDefinition:
                        ParseCollection(currentElement, currentObject, collectionPropertyDefinition);
                        break;
                    case IDictionaryDefinition dictionaryPropertyDefinition:
                        ParseDictionary(currentElement, currentObject, dictionaryPropertyDefinition);
                        break;
                }
            }
        }

        /// <summary>
        /// Fills one single-valued property from the first matching child element. Any exception is
        /// logged and swallowed, so a bad property leaves its default instead of failing the whole
        /// parse.
        /// </summary>
        private void ParseObjectProperty(XElement currentElement, IDefinedObject currentObject, IObjectDefinition propertyDefinition)
        {
            try
            {
                // Element children are matched by Name and Reference children by Parent_Name; an
                // Element without a Name attribute throws here and ends up in the catch below.
                var objectDescriptor = currentElement.Elements("Element").FirstOrDefault(n => n.Attribute("Name").Value == propertyDefinition.Name)
                    ?? currentElement.Elements("Reference").FirstOrDefault(n => n.Attribute("Parent_Name")?.Value == propertyDefinition.Name);
                var referenceDescriptor = currentElement.Elements("Value").FirstOrDefault(n => n.Attribute("Name").Value == propertyDefinition.Name);
                var providedObjectDescriptor = currentElement.Elements("ProviderReference").FirstOrDefault(n => n.Attribute("Prop_Name").Value == propertyDefinition.Name);

                // Precedence: Element or Reference, then Value, then ProviderReference; once one matches, any
                // others with the same name are ignored.
                if (objectDescriptor != null)
                {
                    // An owned child is parsed inline; a non-owned one stores only a Ref_Id and is
                    // assigned later through the pending table.
                    if (propertyDefinition.IsOwned)
                    {
                        AssignValueToElement(currentObject, ParsePersistedObject(objectDescriptor), propertyDefinition);
                    }
                    else
                    {
                        Action<object> action = o => AssignValueToElement(currentObject, o, propertyDefinition);
                        // Ref_Id must hold a Guid; otherwise the exception is caught below and the
                        // property keeps its default.
                        var referenceId = Guid.Parse(objectDescriptor.Attribute("Ref_Id").Value);
                        var request = new ReferencingRequest(action, referenceId, currentObject, _currentSourceDocument, propertyDefinition.Name);
                        if (!_objectsRequiringAssignments.TryGetValue(referenceId, out var listRequest))
                        {
                            listRequest = new List<ReferencingRequest>();
                            _objectsRequiringAssignments.Add(referenceId, listRequest);
                        }

                        listRequest.Add(request);
                    }

                    return;
                }

                if (referenceDescriptor != null)
                {
                    // The value type is the second generic argument of the definition's runtime
                    // type; this assumes the definition class is generic with at least two
                    // arguments.
                    var type = propertyDefinition.GetType().GetGenericArguments()[1];
                    var deserializedData = Deserialize(type, referenceDescriptor);
                    AssignValueToElement(currentObject, deserializedData, propertyDefinition);
                    return;
                }

                if (providedObjectDescriptor != null)
                {
                    Action<object> action = o => AssignValueToElement(currentObject, o, propertyDefinition);
                    HandleProvidedObject(providedObjectDescriptor, action, currentObject, propertyDefinition.Name);
                    return;
                }

                // No matching descriptor leaves the property untouched; this is logged only at
                // debug level.
                _logger.Debug("No well formatted serialized data was found for item :" + propertyDefinition.Name, Array.Empty<object>());
            }
            catch (Exception ex)
            {
                    // Swallowed on purpose so one unreadable property does not abort the parse;
                    // such errors are visible only in debug logs.
                    _logger.Debug("Object serialization {typeName} could not read from document, value is kept default: {ex}", propertyDefinition.Name, currentElement, ex);
            }
        }

        private void AssignValueToElement(IDefinedObject currentObject, object deserializeValue, IObjectDefinition propertyDefinition)
        {
            propertyDefinition.SetObject(currentObject, deserializeValue);
        }

        private void AssignValueToCollection(IDefinedObject currentObject, object parsedObject, ICollectionDefinition collectionDefinition)
        {
            collectionDefinition.AddObjectToCollection(currentObject, parsedObject);
        }

        private void AssignValueToDictionary(IDefinedObject currentObject, object parsedKey, object parsedValue, IDictionaryDefinition dictionaryDefinition)
        {
            dictionaryDefinition.AddObjectToDictionary(currentObject, parsedKey, parsedValue);
        }

        private void AssignValueToProvidedElement(object value, object deserializedReference, IProvidedElementDefinition definition, Action<object> operationToExecuteWithProvidedObject)
        {
            var providedObject = definition.GetProvidedObjectFromProvider(value, deserializedReference);
            operationToExecuteWithProvidedObject(providedObject);
        }

        /// <summary>
        /// Queues a provided-object request on the provider's Id. When the provider resolves, its
        /// definition turns the provider and the stored reference value into the object passed to
        /// the given operation.
        /// </summary>
        private void HandleProvidedObject(XElement currentElement, Action<object> operationToExecuteWithProvidedObject, object currentObject, string parentPropertyName)
        {
            // ValueType selects the definition; if that definition is not an
            // IProvidedElementDefinition, the as-cast gives null and the failure surfaces only
            // when the deferred action runs.
            var objectType = currentElement.Attribute("ValueType").Value;
            var definition = _persistedElementDefinitionRegistry.GetDefinition(objectType) as IProvidedElementDefinition;
            // The provider is looked up by Ref_Id like any other reference, so it has to be
            // resolvable at SolveReferences time.
            var providerId = Guid.Parse(currentElement.Attribute("Ref_Id").Value);
            // The Value and ValueConverter attributes are read and converted now, at parse time;
            // only obtaining the provided object is deferred.
            var deserializedReference = _serializerManager.Parse(
                currentElement.Attribute("Value").Value,
                 currentElement.Attribute("ValueConverter").Value);

            // Failures inside the deferred action are logged, not thrown, so other assignments in
            // SolveReferences still run.
            Action<object> action = o =>
            {
                try
                {
                    AssignValueToProvidedElement(o, deserializedReference, definition, operationToExecuteWithProvidedObject);
                }
                catch (Exception ex)
                {
                    _logger.Debug(ex, "Unable to set provided object of type: {0} from provider: {1} for reference: {2}.", objectType, providerId, deserializedReference);
                }
            };

            if (!_objectsRequiringAssignments.TryGetValue(providerId, out var listRequest))
            {
                listRequest = new List<ReferencingRequest>();
                _objectsRequiringAssignments.Add(providerId, listRequest);
            }

            var request = new ReferencingRequest(action, providerId, currentObject, _currentSourceDocument, parentPropertyName);
            listRequest.Add(request);
        }

        /// <summary>
        /// Adds the items of the first Collection child with a matching Name; a missing Collection
        /// leaves the collection as the definition initialized it.
        /// </summary>
        private void ParseCollection(XElement currentElement, IDefinedObject currentObject,
            ICollectionDefinition collectionDefinition)
        {
            var collectionDescriptor = currentElement.Elements("Collection")
                .FirstOrDefault(n => n.Attribute("Name").Value == collectionDefinition.Name);

            if (collectionDescriptor != null)
            {
                // Element and Reference items are added first, then ProviderReference, then Value; the
                // order of mixed item kinds in the XML is not preserved.
                foreach (var item in collectionDescriptor.Elements().Where(e => e.Name == "Element" || e.Name == "Reference"))
                {
                    // Element items are owned and parsed inline, so they are appended immediately
                    // in document order.
                    if (item.Name == "Element")
                    {
                        var obj = ParsePersistedObject(item);
                        AssignValueToCollection(currentObject, obj, collectionDefinition);
                    }
                    else
                    {
                        // Non-owned items are appended only when their reference resolves, which
                        // happens after every owned and Value entry has been added.
                        List<ReferencingRequest> listRequest = null;
                        var id = Guid.Parse(item.Attribute("Ref_Id").Value);

                        if (!_objectsRequiringAssignments.TryGetValue(id, out listRequest))
                        {
                            listRequest = new List<ReferencingRequest>();
                            _objectsRequiringAssignments.Add(id, listRequest);
                        }

                        var request = new ReferencingRequest(
                            o => AssignValueToCollection(currentObject, o, collectionDefinition),
                            id, currentObject, _currentSourceDocument, collectionDefinition.Name);
                        listRequest.Add(request);
                    }
                }

                // Provider items are queued and appended only when SolveReferences resolves their
                // provider.
                foreach (var item in collectionDescriptor.Elements("ProviderReference"))
                {
                    Action<object> action = o => AssignValueToCollection(currentObject, o, collectionDefinition);
                    HandleProvidedObject(item, action, currentObject, collectionDefinition.Name);
                }

                foreach (var refItem in collectionDescriptor.Elements("Value"))
                {
                    // The item type is the second generic argument of the collection definition's
                    // runtime type.
                    var typeName = collectionDefinition.GetType().GetGenericArguments()[1];
                    var deserializedData = Deserialize(typeName, refItem);
                    AssignValueToCollection(currentObject, deserializedData, collectionDefinition);
                }
            }
        }

        /// <summary>
        /// Adds each Item of the first Dictionary child with a matching Name. Unlike single
        /// properties, failures here are not caught locally and abort the parse.
        /// </summary>
        private void ParseDictionary(XElement currentElement, IDefinedObject currentObject, IDictionaryDefinition dictionaryDefinition)
        {
            var dictionaryDescriptor = currentElement.Elements("Dictionary").FirstOrDefault(n => n.Attribute("Name").Value == dictionaryDefinition.Name);

            if (dictionaryDescriptor != null)
            {
                foreach (var keyValueDescriptor in dictionaryDescriptor.Elements("Item"))
                {
                    // Every Item needs children named Key and Value; if either is missing,
                    // First throws and aborts the parse, since this path is not guarded.
                    var keyDescriptor = keyValueDescriptor.Elements().First(e => e.Attribute("Name").Value == "Key");
                    var valueDescriptor = keyValueDescriptor.Elements().First(e => e.Attribute("Name").Value == "Value");

                    // Key and value types are the second and third generic arguments of the
                    // dictionary definition's runtime type.
                    Type keyType = dictionaryDefinition.GetType().GetGenericArguments()[1];
                    Type valueType = dictionaryDefinition.GetType().GetGenericArguments()[2];

                    object parsedKey = ParseDictionaryElement(keyDescriptor, keyType);
                    object parsedValue = ParseDictionaryElement(valueDescriptor, valueType);

                    // Keys and values are added as parsed; the definition decides what happens on
                    // a duplicate key.
                    AssignValueToDictionary(currentObject, parsedKey, parsedValue, dictionaryDefinition);
                }
            }
        }

        private object ParseDictionaryElement(XElement element, Type elementType)
        {
            // Dictionary entries support only inline Value values or owned Element elements;
            // references by Ref_Id are not accepted here.
            if (element.Name == "Value")
            {
                return Deserialize(elementType, element);
            }
            else if (element.Name == "Element")
            {
                return ParsePersistedObject(element);
            }

            // Any other element name, such as Reference, aborts the parse.
            throw new InvalidOperationException($"Dictionary unknown element type encountered when attempting deserialization : {element.Name}");
        }

        private object Deserialize(Type finalType, XElement xElement)
        {
            // The serializer manager reads the element itself and decides the resulting type.
            return _serializerManager.Deserialize(xElement);
        }

        /// <summary>
        /// Maps each listed package to its persisted version; a document without a Packages node
        /// yields an empty map.
        /// </summary>
        private IDictionary<PackageIdentifier, Version> ParsePackageInfo(XDocument document)
        {
            var upgradeInformationNode = document.Root.Element("Packages");
            if (upgradeInformationNode != null)
            {
                // A package Identifier listed twice makes ToDictionary throw.
                return upgradeInformationNode.Elements("Package").ToDictionary(e => PackageIdentifier.GetPackageIdentifier(Guid.Parse(e.Attribute("Identifier").Value)), e => Version.Parse(e.Attribute("Version").Value));
            }

            _logger.Information("Document do not contain any Persistance version upgrade information", Array.Empty<object>());
            return new Dictionary<PackageIdentifier, Version>();
        }
    }
}
