/*
 * XML-serializable descriptor for a date-time series dimension. It adds no data of its own and
 * only wraps the base DimensionType attribute in a SeriesDimensionDateTime element. ReadXml checks
 * the reader's current node first and then keeps reading.
 */
using System.Xml;

namespace ch.AlraBex.Lantaria.Client.Series
{
  public class SeriesDimensionDateTimeDescriptor : SeriesDimensionDescriptor
  {
    // Class members ---------------------------------------------------------------------------------------------
    private const string XMLELEMENT_ROOT = "SeriesDimensionDateTime";

    // Properties ------------------------------------------------------------------------------------------------

    public override SeriesDimensionDescriptorType Type => SeriesDimensionDescriptorType.SeriesDimensionDateTimeDescriptor;

    // Construction and destruction ------------------------------------------------------------------------------

    public SeriesDimensionDateTimeDescriptor()
    {
    }

    public SeriesDimensionDateTimeDescriptor(SeriesDimensionType dimensionType)
      : base(dimensionType)
    {
    }

    // Public methods --------------------------------------------------------------------------------------------

    public override void ReadXml(XmlReader reader)
    {
      // Starts from the reader's current node and continues until Read returns false, so the rest
      // of the input is consumed and every matching element reapplies the base attributes.
      do
      {
        if (reader.NodeType == XmlNodeType.Element)
        {
          if (reader.LocalName == XMLELEMENT_ROOT)
          {
            base.ReadXml(reader);
          }
        }
      }
      while (reader.Read());
    }

    public override void WriteXml(XmlWriter writer)
    {
      // The base attribute must be written after the start element and before any content, because
      // XmlWriter attaches attributes only to an open start tag.
      writer.WriteStartElement(XMLELEMENT_ROOT);

      base.WriteXml(writer);

      writer.WriteEndElement();
    }
  }
}
