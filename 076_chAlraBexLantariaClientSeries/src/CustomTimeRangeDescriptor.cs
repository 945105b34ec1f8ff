/*
 * A time range with an explicitly given begin, end and name, serialized inside its own
 * CustomTimeRangeDescriptor element around the base range data.
 */
using System;
using System.Xml;

namespace ch.AlraBex.Lantaria.Client.Series;

public sealed class CustomTimeRangeDescriptor : TimeRangeDescriptor
{
    public const string XML_ELEMENT_CUSTOM_TIME_RANGE_DESCRIPTOR = "CustomTimeRangeDescriptor";

    public CustomTimeRangeDescriptor(DateTime beginTimestamp, DateTime endTimestamp, string name)
    {
        BeginTimestamp = beginTimestamp;
        EndTimestamp = endTimestamp;
        Name = name;
    }

    public CustomTimeRangeDescriptor() : base()
    {
    }

    public override bool Equals(ITimeRangeDescriptor other)
    {
        // The type check comes first, so a different descriptor kind is never equal even where
        // base.Equals alone would accept it.
        return other is CustomTimeRangeDescriptor && base.Equals(other);
    }

    public override void WriteXml(XmlWriter writer)
    {
        writer.WriteStartElement(XML_ELEMENT_CUSTOM_TIME_RANGE_DESCRIPTOR);

        base.WriteXml(writer);

        writer.WriteEndElement();
    }
}
