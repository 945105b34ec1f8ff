/*
 * Puts an XML persistence engine behind stream, XDocument and XmlWriter entry points for loading
 * and saving defined objects under a configured root element name. The constructor validates the
 * name, builds the structure updater, upgrade manager and element definition registry, hands them
 * to an XmlPersistanceEngine, then gives the registry that engine. Load overloads parse input into
 * XDocuments and delegate to the engine, which reports conversion and unresolved references. Save
 * overloads ask the engine for a document, optionally under another validated root name, and write
 * it out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.Persistance.Engine
{
    [CLSCompliant(false)]
    public class PersistanceManager : IPersistanceManager
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("PersistenceManager");

        public PersistanceManager(string persistedRootElementName)
        {
            Name = persistedRootElementName;
            // Null or empty names are rejected here; CheckRootElementValidity then rejects any
            // name holding a character that is not a letter or digit.
            if (string.IsNullOrEmpty(persistedRootElementName))
            {
                throw new ArgumentException("Persistance needs a non null root name to work", "persistedRootElementName");
            }

            CheckRootElementValidity(persistedRootElementName);

            StructureUpdaterManager = new StructureUpdaterManager();
            UpgradeManager = new PersistanceUpgradeManager();

            ElementDefinitionRegistry = new PersistedElementDefinitionRegistry();
            // The registry and engine refer to each other: the engine takes the registry when
            // built, so the registry gets the engine afterwards through SetPersistanceEngine.
            PersistanceEngine = new XmlPersistanceEngine(StructureUpdaterManager, UpgradeManager, ElementDefinitionRegistry);
            ElementDefinitionRegistry.SetPersistanceEngine(PersistanceEngine);
        }

        protected IPersistanceEngine PersistanceEngine { get; }

        public PersistedElementDefinitionRegistry ElementDefinitionRegistry { get; }

        public StructureUpdaterManager StructureUpdaterManager { get; }

        public PersistanceUpgradeManager UpgradeManager { get; }

        public string Name { get; }

        /// <summary>
        /// Logs one warning per unresolved referencing request and drops them, so callers only see
        /// the object and hasBeenConverted.
        /// </summary>
        public T Load<T>(Stream inputStream, out bool hasBeenConverted, bool convertIfOlder = true, bool enforceHash = true) where T : IDefinedObject
        {
            var loadedObject = Load<T>(inputStream, out hasBeenConverted, out var unresolvedReferences, convertIfOlder, enforceHash);
            foreach (var request in unresolvedReferences)
            {
                _logger.Warning($"Request is unresolved because object {request.ReferencedObjectId} is not present");
            }

            return loadedObject;
        }

        /// <summary>
        /// XDocument.Load reads the whole stream and throws on malformed XML before the engine is
        /// reached.
        /// </summary>
        public T Load<T>(Stream inputStream, out bool hasBeenConverted, out IEnumerable<ReferencingRequest> unresolvedReferencingRequests, bool convertIfOlder = true, bool enforceHash = true) where T : IDefinedObject
        {
            // Parse document
            var document = XDocument.Load(inputStream);

            // Load
            return PersistanceEngine.Load<T>(document, out hasBeenConverted, out unresolvedReferencingRequests, convertIfOlder, enforceHash);
        }

        public T Load<T>(XDocument xDocument, out bool hasBeenConverted, out IEnumerable<ReferencingRequest> unresolvedReferencingRequests, bool convertIfOlder = true, bool enforceHash = true) where T : IDefinedObject
        {
            return PersistanceEngine.Load<T>(xDocument, out hasBeenConverted, out unresolvedReferencingRequests, convertIfOlder, enforceHash);
        }

        public IEnumerable<Tuple<Stream, T>> LoadMultiple<T>(IEnumerable<Stream> inputStream, out bool[] hasBeenConverted, out IEnumerable<ReferencingRequest> unresolvedReferencingRequests, bool convertIfOlder = true, bool enforceHash = true) where T : IDefinedObject
        {
            // Each stream is parsed eagerly into a new XDocument used as the key, so the engine's
            // results, paired with their documents, can be mapped back to the source stream.
            var documentPerStream = inputStream.ToDictionary(XDocument.Load, s => s);
            var result = PersistanceEngine.LoadMultiple<T>(documentPerStream.Keys, out hasBeenConverted, out unresolvedReferencingRequests, convertIfOlder, enforceHash);
            // The Select is lazy: the tuples are rebuilt on each enumeration of the returned
            // sequence.
            return result.Select(l => new Tuple<Stream, T>(documentPerStream[l.Item1], l.Item2));
        }

        public IEnumerable<Tuple<XDocument, T>> LoadMultiple<T>(IEnumerable<XDocument> xDocuments, out bool[] hasBeenConverted, out IEnumerable<ReferencingRequest> unresolvedReferencingRequests, bool convertIfOlder = true, bool enforceHash = true) where T : IDefinedObject
        {
            return PersistanceEngine.LoadMultiple<T>(xDocuments, out hasBeenConverted, out unresolvedReferencingRequests, convertIfOlder, enforceHash);
        }

        public XDocument UpdateDocument(XDocument document, out bool hasBeenConverted)
        {
            return PersistanceEngine.UpdateDocument(document, out hasBeenConverted);
        }

        public bool IsValid(XDocument document)
        {
            return PersistanceEngine.IsValid(document);
        }

        /// <summary>
        /// Writes indented UTF-8 XML; includeHeaders false drops the XML declaration. Any filters
        /// go to the engine, which decides what is left out.
        /// </summary>
        public void Save<T>(Stream outputStream, T objectToSerialize, bool includeHeaders = true, string specificRootName = null, PersistanceFilterSet filters = null) where T : IDefinedObject
        {
            var rootName = Name;

            if (specificRootName != null)
            {
                CheckRootElementValidity(specificRootName);
                rootName = specificRootName;
            }

            var document = PersistanceEngine.Save(objectToSerialize, UpgradeManager, rootName, filters);
            var xmlWriterSettings = new XmlWriterSettings
            {
                OmitXmlDeclaration = !includeHeaders,
                Encoding = Encoding.UTF8,
                Indent = true
            };
            // Disposing the writer flushes it; with default settings CloseOutput is false, so
            // outputStream stays open for the caller.
            using (var xmlWriter = XmlWriter.Create(outputStream, xmlWriterSettings))
            {
                document.Save(xmlWriter);
            }
        }

        /// <summary>
        /// Unlike the stream overload, this writes only the root element into a writer the caller
        /// owns, and neither flushes nor closes it.
        /// </summary>
        public void Save<T>(XmlWriter writer, T objectToSerialize, XNamespace namespaceToUse, string specificRootName = null, PersistanceFilterSet filters = null) where T : IDefinedObject
        {
            var rootName = Name;

            if (specificRootName != null)
            {
                CheckRootElementValidity(specificRootName);
                rootName = specificRootName;
            }

            var document = PersistanceEngine.Save(objectToSerialize, UpgradeManager, rootName, filters);

            // If the engine's document has no root, nothing is written.
            if (document.Root != null)
            {
                // Every element, root included, moves into namespaceToUse with its local name
                // kept; attributes keep their own namespaces. Example: a Property element becomes
                // {namespaceToUse}Property.
                foreach (var node in document.Root.DescendantsAndSelf())
                {
                    node.Name = namespaceToUse + node.Name.LocalName;
                }
                document.Root.WriteTo(writer);
            }
        }

        /// <summary>
        /// Like the stream Save but always under Name, with no XML declaration and no explicit
        /// encoding.
        /// </summary>
        public void GenerateConfiguration<T>(MemoryStream stream, T objectToSerialize, PersistanceFilterSet filters = null) where T : IDefinedObject
        {
            var xmlWriterSettings = new XmlWriterSettings {OmitXmlDeclaration = true, Indent = true};
            using (var xmlWriter = XmlWriter.Create(stream, xmlWriterSettings))
            {
                var document = PersistanceEngine.Save(objectToSerialize, UpgradeManager, Name, filters);
                document.Save(xmlWriter);
                xmlWriter.Close();
            }
        }

        public IEnumerable<Type> GetBasicKnownTypes()
        {
            return PersistanceEngine.GetBasicKnownTypes();
        }

        /// <summary>
        /// char.IsLetterOrDigit accepts any Unicode letter: "Root1" passes, "my-root" throws. An
        /// empty string passes, since All holds for no characters.
        /// </summary>
        private void CheckRootElementValidity(string persistedRootElementName)
        {
            if (!persistedRootElementName.All(char.IsLetterOrDigit))
            {
                throw new ArgumentException("Persistance root element name needs to be alphanumeric.", "persistedRootElementName");
            }
        }
    }
}
