/*
 * Common base for series dimension descriptors, handling the DimensionType attribute shared by all
 * of them for IXmlSerializable. Subclasses write their own root element and call these methods
 * while that element is current.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Client.Series
{
  public abstract class SeriesDimensionDescriptor : IXmlSerializable
  {
    // Class members ---------------------------------------------------------------------------------------------
    private const string XMLATTRIBUTE_DIMENSIONTYPE = "DimensionType";

    // Properties ------------------------------------------------------------------------------------------------

    public abstract SeriesDimensionDescriptorType Type { get; }
    public SeriesDimensionType DimensionType { get; set; }

    // Construction and destruction ------------------------------------------------------------------------------

    protected SeriesDimensionDescriptor()
    {
    }

    protected SeriesDimensionDescriptor(SeriesDimensionType dimensionType)
    {
      DimensionType = dimensionType;
    }

    // Public methods --------------------------------------------------------------------------------------------

    public virtual XmlSchema GetSchema()
    {
      // Returning null from GetSchema is the usual IXmlSerializable convention.
      return null;
    }

    public virtual void ReadXml(XmlReader reader)
    {
      // GetAttribute reads the element the reader is currently on, so callers must call this while
      // positioned on the descriptor's element.
      string attribValue = reader.GetAttribute(XMLATTRIBUTE_DIMENSIONTYPE);

      if (string.IsNullOrEmpty(attribValue))
      {
        throw new InvalidOperationException("Series dimension has no type.");
      }

      // The attribute must be GUID text, and a malformed value makes the Guid constructor throw
      // FormatException; the GUID is then resolved to a dimension type.
      DimensionType = SeriesDimensionType.GetSeriesDimensionType(new Guid(attribValue));
    }

    public virtual void WriteXml(XmlWriter writer)
    {
      // Writes the same Id that ReadXml later parses as a GUID to look up the type.
      writer.WriteAttributeString(XMLATTRIBUTE_DIMENSIONTYPE, DimensionType.Id);
    }
  }
}
