/*
 * Maps a filter descriptor type to the reader-based constructor of the matching descriptor. Only
 * the time range type is handled; any other type throws NotSupportedException.
 */
using System;
using System.Xml;

namespace ch.AlraBex.Lantaria.Client.Series;

internal class SeriesDataFilterCreator
{
    public static ISeriesDataFilterDescriptor CreateSeriesDataIdentifier(SeriesDataFilterDescriptorType type, XmlReader reader)
    {
        if (Equals(type, SeriesDataFilterDescriptorType.TimeRange))
        {
            return new TimeRangeSeriesDataFilterDescriptor(reader);
        }
        throw new NotSupportedException($"Type {type} is not supported.");
    }
}
