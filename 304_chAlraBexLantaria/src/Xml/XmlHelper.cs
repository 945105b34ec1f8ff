using System;
using System.Xml;

namespace ch.AlraBex.Lantaria.Xml
{
    public static class XmlHelper
    {
        /// <summary>
        /// Changes the type of any xml element. 
        /// </summary>
        /// <param name="node">The element to be changed.</param>
        /// <param name="name">The new name of the element.</param>
        /// <param name="namespaceUri">The new namespace of the element.</param>
        /// <param name="namespacePrefix">The new namespace prefix.</param>
        /// <returns>The element with its new name or null when the operation fails.</returns>
        public static XmlElement Rename(this XmlElement node, string name, string namespaceUri = null, string namespacePrefix = null)
        {
            if (node.OwnerDocument != null)
            {
                // No namespace gives an element without namespace; a namespace without prefix
                // gives an unprefixed element in that namespace.
                var newElement = namespaceUri == null
                    ? node.OwnerDocument.CreateElement(name)
                    : namespacePrefix == null
                        ? node.OwnerDocument.CreateElement(name, namespaceUri)
                        : node.OwnerDocument.CreateElement(namespacePrefix, name, namespaceUri);

                // Attributes are moved, not copied; the loop walks a snapshot of the old element's
                // attributes.
                var attributes = new XmlAttribute[node.Attributes.Count];
                node.Attributes.CopyTo(attributes, 0);
                foreach (var attribute in attributes)
                {
                    newElement.SetAttributeNode(node.RemoveAttributeNode(attribute));
                }

                while (node.HasChildNodes)
                {
                    // AppendChild detaches FirstChild from the old element, which advances this
                    // loop until no children remain.
                    newElement.AppendChild(node.FirstChild);
                }

                // A detached element is not inserted anywhere; the caller must place the returned
                // element itself.
                node.ParentNode?.ReplaceChild(newElement, node);

                return newElement;
            }

            // Null is returned only for an element without an owner document.
            return null;
        }

        /// <summary>
        /// Changes the type of any xml element. 
        /// </summary>
        /// <param name="node">The element to be changed which can be implicitly cast to the <see cref="XmlElement"/>.</param>
        /// <param name="name">The new name of the element.</param>
        /// <param name="namespaceUri">The new namespace of the element.</param>
        /// <param name="namespacePrefix">The new namespace prefix.</param>
        /// <returns>The element with its new name, which replaces the passed node in its parent.</returns>
        /// <exception cref="ArgumentException">When the node is not an element.</exception>
        public static XmlElement Rename(this XmlNode node, string name, string namespaceUri = null, string namespacePrefix = null)
        {
            // Any non-element node is rejected before the cast.
            if (node.NodeType != XmlNodeType.Element)
            {
                throw new ArgumentException("The node must be an element.", nameof(node));
            }

            return Rename((XmlElement)node, name, namespaceUri, namespacePrefix);
        }
    }
}
