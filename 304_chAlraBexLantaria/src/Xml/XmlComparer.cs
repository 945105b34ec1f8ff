/*
 * Compares two XML documents by structure, parsing strings first when needed. Starting at the
 * document elements, it recurses: each element must match in namespace, local name, attributes,
 * element children and its own direct text, while comments, whitespace and the XML declaration are
 * skipped. Configured XPath expressions are evaluated against each document first, and the nodes
 * they select are left out of attribute and child comparison. These ignore lists are instance
 * fields filled by the public XmlDocument overload, which the private recursive methods depend on,
 * so two comparisons running at once on one instance would overwrite each other's lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace ch.AlraBex.Lantaria.Xml
{
    /// <summary>
    /// The XmlComparer compares two xml documents for equality. By default the
    /// class tolerates element order.
    /// </summary>
    public class XmlComparer
    {
        /// <summary>
        /// XPath expressions, never null; each is evaluated against both documents at the start of
        /// every comparison.
        /// </summary>
        private readonly IEnumerable<string> _nodesToIgnoreAsXpath;
        /// <summary>
        /// Nodes selected in the first and second documents of the current comparison. They are
        /// matched by node identity, so each list only excludes nodes of its own document.
        /// </summary>
        private List<XmlNode> _nodesToIgnoreA;
        private List<XmlNode> _nodesToIgnoreB;

        public bool IgnoreElementOrder { get; }

        /// <summary>
        /// Prefix under which the root's default namespace is registered for XPath, because XPath
        /// cannot address default-namespace elements without a prefix. For example, with a root
        /// xmlns="urn:a", the ignore path //prefix:Stamp selects the Stamp elements in that
        /// namespace.
        /// </summary>
        private readonly string _namespacePrefix = "prefix";

        /// <summary>
        /// creator
        /// </summary>
        public XmlComparer()
        {
            IgnoreElementOrder = true;
            _nodesToIgnoreAsXpath = new List<string>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlComparer"/> class.
        /// </summary>
        /// <param name="nodesToIgnore"></param>
        /// <param name="namespacePrefix">
        /// Default value is 'prefix'. Set to empty if namespace prefixes are not used.
        /// </param>
        public XmlComparer(IEnumerable<string> nodesToIgnore, string namespacePrefix)
        {
            _namespacePrefix = string.Empty;
            _namespacePrefix = namespacePrefix;
            IgnoreElementOrder = true;
            // A null ignore list is treated as empty.
            if (nodesToIgnore == null)
            {
                _nodesToIgnoreAsXpath = new List<string>();
            }
            else
            {
                _nodesToIgnoreAsXpath = nodesToIgnore;
            }
        }

        /// <summary>
        /// The xmls are equals
        /// </summary>
        /// <param name="configurationA"> the configuration1 </param>
        /// <param name="configurationB"> the configuration2 </param>
        /// <returns> the boolean </returns>
        public bool AreDeepEquals(string configurationA, string configurationB)
        {
            // Malformed input on either side yields false rather than an exception; other
            // exceptions, such as NotSupportedException for unhandled node types, still propagate.
            try
            {
                var doc1 = new XmlDocument();
                doc1.LoadXml(configurationA);

                var doc2 = new XmlDocument();
                doc2.LoadXml(configurationB);

                return AreDeepEquals(doc1, doc2);
            }
            catch (XmlException)
            {
                return false;
            }
        }


        /// <summary>
        /// Are deep equals.
        /// </summary>
        /// <param name="xmlStringA">A xml string to be compared.</param>
        /// <param name="xmlStringB">B xml string to be compared.</param>
        /// <param name="nodesToIgnore"></param>
        /// <param name="namespacePrefix"></param>
        /// <returns>Whether the given xml strings are equal.</returns>
        public static bool AreXmlAsStringEquals(string xmlStringA, string xmlStringB, IEnumerable<string> nodesToIgnore, string namespacePrefix)
        {
            var comparer = new XmlComparer(nodesToIgnore, namespacePrefix);
            return comparer.AreDeepEquals(xmlStringA, xmlStringB);
        }

        /// <summary>
        /// The xmls are equals
        /// </summary>
        /// <param name="documentA"> the document1 </param>
        /// <param name="documentB"> the document2 </param>
        /// <returns> the boolean </returns>
        public bool AreDeepEquals(XmlDocument documentA, XmlDocument documentB)
        {
            // The ignore lists must be built before recursion starts, because the attribute and
            // child filters read these fields. Each list comes from its own document, so one XPath
            // selects nodes independently on both sides.
            _nodesToIgnoreA = GetNodesToIgnore(documentA.DocumentElement, GetNamespaceManager(documentA));
            _nodesToIgnoreB = GetNodesToIgnore(documentB.DocumentElement, GetNamespaceManager(documentB));

            return AreDeepEquals(documentA.DocumentElement, documentB.DocumentElement);
        }

        private bool AreDeepEquals(XmlElement elementA, XmlElement elementB)
        {
            // Two null elements count as equal; a single null is unequal.
            if (ReferenceEquals(elementA, elementB))
            {
                return true;
            }

            if (elementA == null || elementB == null)
            {
                return false;
            }

            // The element's own text is compared last, so text is still checked even though text nodes are
            // excluded from the child comparison.
            return elementA.NamespaceURI == elementB.NamespaceURI && elementA.LocalName == elementB.LocalName && AreAttributesEquals(elementA, elementB) && AreChildNodesEquals(elementA, elementB) && Equals(GetOwnText(elementA), GetOwnText(elementB));
        }

        /// <summary>
        /// Joins only the direct text children in order, so
        /// &lt;a&gt;x&lt;b&gt;z&lt;/b&gt;y&lt;/a&gt; gives "xy"; text inside child elements is
        /// checked when the recursion reaches them.
        /// </summary>
        private static string GetOwnText(XmlElement element)
        {
            return string.Concat(element.ChildNodes.Cast<XmlNode>().Where(n => n.NodeType == XmlNodeType.Text).Select(n => n.Value));
        }

        private bool AreAttributesEquals(XmlElement elementA, XmlElement elementB)
        {
            // Attributes are keyed by namespace URI plus local name, so attribute prefixes do not
            // matter. Namespace declarations such as xmlns are attributes in XmlDocument, so they
            // take part in the comparison too.
            var attributesA = elementA.Attributes
                .Cast<XmlAttribute>()
                .Where(a => !_nodesToIgnoreA.Contains(a))
                .ToDictionary(a => $"{a.NamespaceURI}_{a.LocalName}");

            var attributesB = elementB.Attributes
                .Cast<XmlAttribute>()
                .Where(a => !_nodesToIgnoreB.Contains(a))
                .ToDictionary(a => $"{a.NamespaceURI}_{a.LocalName}");

            if (attributesA.Count != attributesB.Count)
            {
                return false;
            }

            foreach (var attribute in attributesA.Values)
            {
                var key = $"{attribute.NamespaceURI}_{attribute.LocalName}";

                XmlAttribute otherAttribute;
                if (attributesB.TryGetValue(key, out otherAttribute))
                {
                    // Each matched entry is removed from B, so the final check sees only unmatched
                    // B attributes.
                    attributesB.Remove(key);
                }
                else
                {
                    return false;
                }

                if (!Equals(attribute.Value, otherAttribute.Value))
                {
                    return false;
                }
            }

            return attributesB.Count == 0;
        }

        private bool AreChildNodesEquals(XmlElement elementA, XmlElement elementB)
        {
            // Only element children pass this filter. Their text is compared separately through
            // GetOwnText, and node types outside the known list throw NotSupportedException.
            var childrenA = elementA.ChildNodes.Cast<XmlNode>().Where(n => IsIncludedInComparison(n) && !_nodesToIgnoreA.Contains(n)).ToList();
            var childrenB = elementB.ChildNodes.Cast<XmlNode>().Where(n => IsIncludedInComparison(n) && !_nodesToIgnoreB.Contains(n)).ToList();

            // Equal counts are required here, and the same-order comparison relies on them because
            // it indexes B by A's positions.
            if (childrenA.Count != childrenB.Count)
            {
                return false;
            }

            if (IgnoreElementOrder)
            {
                return AreChildNodesEqualsInAnyOrder(childrenA, childrenB);
            }

            return AreChildNodesEqualsInSameOrder(childrenA, childrenB);
        }


        private bool AreChildNodesEqualsInAnyOrder(List<XmlNode> aChildren, List<XmlNode> bChildren)
        {
            // Both lists are walked backward so that RemoveAt does not shift indexes still to be
            // visited. Each A child consumes the first deep-equal B child, searching from the end.
            // Example: for A [x, y] and B [y, x], y matches B[0] and both are removed, then x
            // matches the remaining B[0], so the result is true.
            for (var i = aChildren.Count - 1; i >= 0; i--)
            {
                var aNode = aChildren[i];

                var anyMatchFound = false;

                for (var j = bChildren.Count - 1; j >= 0; j--)
                {
                    var bNode = bChildren[j];

                    // The cast holds because only element nodes reach these lists; the cheap name
                    // checks run before the recursive comparison.
                    if (aNode.NodeType == bNode.NodeType && aNode.NamespaceURI == bNode.NamespaceURI &&
                       aNode.LocalName == bNode.LocalName &&
                       AreDeepEquals((XmlElement)aNode, (XmlElement)bNode))
                    {
                        aChildren.RemoveAt(i);
                        bChildren.RemoveAt(j);
                        anyMatchFound = true;
                        break;
                    }
                }

                if (!anyMatchFound)
                {
                    return false;
                }
            }

            return aChildren.Count == 0 && bChildren.Count == 0;
        }

        private bool AreChildNodesEqualsInSameOrder(List<XmlNode> aChildren, List<XmlNode> bChildren)
        {
            for (var i = 0; i < aChildren.Count; i++)
            {
                var aNode = aChildren[i];
                var bNode = bChildren[i];

                // Position i in A is compared with position i in B, so any reordering of elements
                // makes the result false.
                if (aNode.NodeType != bNode.NodeType || aNode.NamespaceURI != bNode.NamespaceURI || aNode.LocalName != bNode.LocalName)
                {
                    return false;
                }

                if (!AreDeepEquals((XmlElement)aNode, (XmlElement)bNode))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Each XPath is evaluated relative to the given node, here the document element. Results
        /// from all expressions are concatenated, and a node selected by two expressions appears
        /// twice.
        /// </summary>
        private List<XmlNode> GetNodesToIgnore(XmlNode node, XmlNamespaceManager namespaceManager)
        {
            var xpathNodes = new List<XmlNode>();
            foreach (var xpath in _nodesToIgnoreAsXpath)
            {
                var configuredNodes = node.SelectNodes(xpath, namespaceManager);
                if (configuredNodes != null)
                {
                    xpathNodes.AddRange(configuredNodes.Cast<XmlNode>());
                }
            }

            return xpathNodes;
        }

        private static bool IsIncludedInComparison(XmlNode node)
        {
            // Unlisted node types, for example CDATA sections or processing instructions, throw
            // instead of being skipped or compared.
            switch (node.NodeType)
            {
                case XmlNodeType.Text:
                case XmlNodeType.Comment:
                case XmlNodeType.Notation:
                case XmlNodeType.Whitespace:
                case XmlNodeType.SignificantWhitespace:
                case XmlNodeType.XmlDeclaration:
                    {
                        return false;
                    }

                case XmlNodeType.Element:
                    {
                        return true;
                    }

                default:
                    {
                        throw new NotSupportedException();
                    }
            }
        }

        private XmlNamespaceManager GetNamespaceManager(XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }

            // Only an xmlns attribute on the root is read; default namespaces declared deeper in
            // the document are not registered, and without one the manager gets no extra mapping.
            var namespaceUri = document.DocumentElement != null && document.DocumentElement.HasAttribute("xmlns") ? document.DocumentElement?.Attributes["xmlns"].Value : null;
            var manager = new XmlNamespaceManager(document.NameTable);
            if (namespaceUri != null)
                manager.AddNamespace(_namespacePrefix, namespaceUri);

            return manager;
        }

    }
}
