/*
 * Converts between two string values and a single XML element that holds them as attributes.
 * TryParse accepts only input whose first node is the expected element with exactly two
 * attributes, followed by nothing or by its end tag, and turns any parse error into a logged
 * false; ToXmlString writes one such element with no XML declaration.
 */
using System;
using System.IO;
using System.Xml;
using ch.AlraBex.Lantaria;

internal static class RebootCardXml
  {
    private static readonly Logger _logger;
    private const string ELEMENT_NAME = "RebootCard";
    private const string FROM_ATTRIBUTE_NAME = "From";
    private const string TO_ATTRIBUTE_NAME = "To";

    static RebootCardXml() => RebootCardXml._logger = LoggerProvider.GetLogger(EmbeddedStringTable.Get(6999));

    public static bool TryParse(string value, out string from, out string to)
    {
      try
      {
        XmlReader xmlReader = new XmlTextReader(new StringReader(value)) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
        // A leading XML declaration or whitespace is read as the first node, so input that starts
        // with either is rejected here.
        if (xmlReader.Read() && xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == EmbeddedStringTable.Get(6634) && xmlReader.AttributeCount == 2)
        {
          from = xmlReader.GetAttribute(EmbeddedStringTable.Get(6857));
          to = xmlReader.GetAttribute(EmbeddedStringTable.Get(6852));
          while (xmlReader.Read())
          {
            // A self-closing element ends the loop at end of input, any child content returns
            // false, and nothing after the end tag is read.
            if (xmlReader.NodeType != XmlNodeType.EndElement || !(xmlReader.Name == EmbeddedStringTable.Get(6634)))
              return false;
            break;
          }
          // On this path from and to keep the parsed values even when the result is false.
          return !string.IsNullOrEmpty(from) && !string.IsNullOrEmpty(to);
        }
        from = null;
        to = null;
        return false;
      }
      catch (Exception ex)
      {
        // A null value also ends here, because StringReader rejects null.
        RebootCardXml._logger.Error(ex, null, Array.Empty<object>());
        from = null;
        to = null;
        return false;
      }
    }

    public static string ToXmlString(string from, string to)
    {
      StringWriter stringWriter = new StringWriter();
      XmlTextWriter xmlTextWriter = new XmlTextWriter(stringWriter);
      xmlTextWriter.WriteStartElement(EmbeddedStringTable.Get(6937));
      xmlTextWriter.WriteAttributeString(EmbeddedStringTable.Get(7007), from);
      xmlTextWriter.WriteAttributeString(EmbeddedStringTable.Get(7002), to);
      xmlTextWriter.WriteEndElement();
      return stringWriter.GetStringBuilder().ToString();
    }
  }
