/*
 * Descriptor for a floating-point series dimension, carrying an optional unit, rectifier and angle
 * convention in addition to the base dimension type. It writes them as attributes of a
 * SeriesDimensionFloat element and reads them back from the same attribute names. Each value is
 * stored as its SystemName and restored through the type's Get lookup.
 */
using ch.AlraBex.Lantaria;
using System.Xml;

namespace ch.AlraBex.Lantaria.Client.Series
{
  public class SeriesDimensionFloatDescriptor : SeriesDimensionDescriptor
  {
    // Class members ---------------------------------------------------------------------------------------------
    private const string XMLELEMENT_ROOT = "SeriesDimensionFloat";
    private const string XMLATTRIBUTE_UNIT = "Unit";
    private const string XMLATTRIBUTE_RECTIFIER = "Rectifier";
    private const string XMLATTRIBUTE_ANGLECONVENTION = "AngleConvention";

    // Properties ------------------------------------------------------------------------------------------------

    public override SeriesDimensionDescriptorType Type => SeriesDimensionDescriptorType.SeriesDimensionFloatDescriptor;
    /// <summary>
    /// Optional; when null, no Unit attribute is written.
    /// </summary>
    public Unit Unit { get; set; }
    public Rectifier Rectifier { get; set; }
    public AngleConvention AngleConvention { get; set; }

    // Construction and destruction ------------------------------------------------------------------------------

    public SeriesDimensionFloatDescriptor()
    {
    }

    public SeriesDimensionFloatDescriptor(SeriesDimensionType dimensionType, Unit unit, Rectifier rectifier, AngleConvention angleConvention)
      : base(dimensionType)
    {
      this.Unit = unit;
      this.Rectifier = rectifier;
      this.AngleConvention = angleConvention;
    }

    // Public methods --------------------------------------------------------------------------------------------

    public override void ReadXml(XmlReader reader)
    {
      // Walks from the current node to the end of the reader's input and applies the attributes of
      // every SeriesDimensionFloat element it meets.
      do
      {
        if (reader.NodeType == XmlNodeType.Element)
        {
          if (reader.LocalName == XMLELEMENT_ROOT)
          {
            // The base call reads the mandatory DimensionType first and throws when it is missing,
            // before any optional attribute is looked at.
            base.ReadXml(reader);

            string attribValue = reader.GetAttribute(XMLATTRIBUTE_UNIT);

            // A missing or empty attribute leaves the property unchanged, so a value set before
            // ReadXml survives when the XML omits it.
            if (!string.IsNullOrEmpty(attribValue))
            {
              Unit = Unit.Get(attribValue);
            }

            attribValue = reader.GetAttribute(XMLATTRIBUTE_RECTIFIER);

            if (!string.IsNullOrEmpty(attribValue))
            {
              Rectifier = Rectifier.Get(attribValue);
            }

            attribValue = reader.GetAttribute(XMLATTRIBUTE_ANGLECONVENTION);

            if (!string.IsNullOrEmpty(attribValue))
            {
              AngleConvention = AngleConvention.Get(attribValue);
            }
          }
        }
      }
      while (reader.Read());
    }

    public override void WriteXml(XmlWriter writer)
    {
      writer.WriteStartElement(XMLELEMENT_ROOT);

      base.WriteXml(writer);

      // Null properties are skipped, which ReadXml mirrors by leaving those properties unchanged
      // when the attributes are absent.
      if (Unit != null)
      {
        writer.WriteAttributeString(XMLATTRIBUTE_UNIT, Unit.SystemName);
      }

      if (Rectifier != null)
      {
        writer.WriteAttributeString(XMLATTRIBUTE_RECTIFIER, Rectifier.SystemName);
      }

      if (AngleConvention != null)
      {
        writer.WriteAttributeString(XMLATTRIBUTE_ANGLECONVENTION, AngleConvention.SystemName);
      }

      writer.WriteEndElement();
    }
  }
}
