/*
 * Runs registered structure updaters over a document in the order they were registered. It also
 * recomputes the Header hash attribute on a document's root. Each updater decides from the
 * document it receives whether to run, so later updaters see the output of earlier ones. Both
 * ResetHash overloads hash a single named element directly under the root and write the result to
 * Header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Extension;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml
{
    public class StructureUpdaterManager
    {
        /// <summary>
        /// Kept in registration order, which is the order ProcessStructureChanges applies them in.
        /// </summary>
        private readonly List<IStructureUpdater> _updaters = new List<IStructureUpdater>();

        /// <summary>
        /// Default constructor.
        /// </summary>
        public StructureUpdaterManager()
        {
        }

        /// <summary>
        /// Register a new strucure updater to the <see cref="StructureUpdaterManager"/>
        /// </summary>
        /// <param name="updater">structure updater</param>
        public void RegisterUpdater(IStructureUpdater updater)
        {
            if (updater == null)
            {
                throw new ArgumentNullException(nameof(updater));
            }
            _updaters.Add(updater);
        }

        /// <summary>
        /// Use the strucure update
        /// </summary>
        /// <param name="initialDocument">document to update</param>
        /// <returns>updated document</returns>
        public XDocument ProcessStructureChanges(XDocument initialDocument)
        {
            foreach (var updater in _updaters)
            {
                // Each check sees the document as left by the previous updaters, not the original
                // input.
                if (updater.IsExecutionRequired(initialDocument))
                {
                    initialDocument = updater.Execute(initialDocument);
                }
            }

            return initialDocument;
        }

        public static void ResetHash(XDocument document, string elementName)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }

            // Only a direct child of the root with this name is hashed; a missing root or child
            // leaves the document unchanged.
            var setupElement = document.Root?.Element(elementName);

            if (setupElement != null)
            {
                var hash = XmlPersistanceUtils.GenerateMessageBodyHash(setupElement);

                // The Header attribute goes on whatever the root element is, and any existing
                // value is replaced.
                document.Root.SetAttributeValue("Header", hash);
            }
        }

        public static void ResetHash(XmlDocument document, string elementName)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }

            // Unlike the XDocument overload, this requires the root to be named Message.
            var setupElement = document.SelectSingleNode($"/Message/{elementName}");

            if (setupElement != null)
            {
                var hash = XmlPersistanceUtils.GenerateMessageBodyHash(setupElement);

                var messageNodeElement = (XmlElement)document.SelectSingleNode("/Message");

                if (messageNodeElement == null)
                {
                    throw new InvalidOperationException("No element with local name 'Message' found");
                }

                // A missing Header attribute is created and then set; an existing one is
                // overwritten.
                var headerAttribute = messageNodeElement.Attributes["Header"];

                if (headerAttribute == null)
                {
                    headerAttribute = document.CreateAttribute("Header");

                    messageNodeElement.Attributes.Append(headerAttribute);
                }

                headerAttribute.Value = hash;
            }
        }
    }
}
