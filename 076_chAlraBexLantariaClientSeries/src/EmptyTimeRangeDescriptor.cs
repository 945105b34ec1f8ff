/*
 * Stands for no time range at all. Begin and end are fixed to DateTime.MinValue and the name is
 * empty. Any two instances are equal, and the XML form is an empty element whose content reading
 * ignores.
 */
using System;
using System.Xml;

namespace ch.AlraBex.Lantaria.Client.Series;

public class EmptyTimeRangeDescriptor : TimeRangeDescriptor
{
    public const string XML_ELEMENT_EMPTY_TIME_RANGE_DESCRIPTOR = "EmptyTimeRangeDescriptor";

    public override DateTime BeginTimestamp
    {
        get { return DateTime.MinValue; }
    }

    public override DateTime EndTimestamp
    {
        get { return DateTime.MinValue; }
    }

    public override string Name
    {
        get { return string.Empty; }
    }

    public override bool Equals(ITimeRangeDescriptor other)
    {
        return other is EmptyTimeRangeDescriptor;
    }
    public override void ReadXml(XmlReader reader)
    {
        // Not read any further data
    }

    public override void WriteXml(XmlWriter writer)
    {
        writer.WriteStartElement(XML_ELEMENT_EMPTY_TIME_RANGE_DESCRIPTOR);
        writer.WriteEndElement();
    }
}
