/*
 * Signals a failed XML persistence parse and keeps the document that was being parsed for the
 * handler to inspect; as an InvalidOperationException, catching that type also catches it.
 */
using System;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml
{
	public class XmlPersistanceParsingException : InvalidOperationException
	{
		public XDocument ParsedDocument { get; private set; }

		public XmlPersistanceParsingException(XDocument parsedDocument)
		{
			ParsedDocument = parsedDocument;
		}

		public XmlPersistanceParsingException(XDocument parsedDocument, string message)
			: base(message)
		{
			ParsedDocument = parsedDocument;
		}

		public XmlPersistanceParsingException(XDocument parsedDocument, string message, Exception innerException)
			: base(message, innerException)
		{
			ParsedDocument = parsedDocument;
		}
	}
}
