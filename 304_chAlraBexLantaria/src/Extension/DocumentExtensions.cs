/*
 * Converts between LINQ to XML and DOM documents by reading one through an XmlReader into the
 * other; both directions throw ArgumentNullException on null.
 */
using System;
using System.Xml;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Extension
{
    public static class DocumentExtensions
    {
        public static XmlDocument ToXmlDocument(this XDocument xDocument)
        {
            if (xDocument == null)
                throw new ArgumentNullException(nameof(xDocument));

            var xmlDocument = new XmlDocument();
            using (var xmlReader = xDocument.CreateReader())
                xmlDocument.Load(xmlReader);

            return xmlDocument;
        }

        public static XDocument ToXDocument(this XmlDocument xmlDocument)
        {
            if (xmlDocument == null)
                throw new ArgumentNullException(nameof(xmlDocument));

            using (var nodeReader = new XmlNodeReader(xmlDocument))
            {
                // Moves to the root element first, so nodes before it, such as the XML declaration
                // or leading comments, are not carried into the XDocument.
                nodeReader.MoveToContent();
                return XDocument.Load(nodeReader);
            }
        }
    }
}
