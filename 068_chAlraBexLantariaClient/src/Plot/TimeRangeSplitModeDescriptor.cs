/*
 * A split mode that splits data by time ranges. It supports a baseline only when exactly one range
 * is set. Two instances are equal when they hold the same number of ranges and the ranges at each
 * index are equal. XML is written and read like the data-entity split mode, but under its own
 * element name.
 */
using ch.AlraBex.Lantaria.Client.Series;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class TimeRangeSplitModeDescriptor : SeriesSplitModeDescriptor
    {
        internal const string XML_ELEMENT_TIME_RANGE_SPLIT_MODE_DESCRIPTOR = "TimeRangeSplitModeDescriptor";
        /// <summary>
        /// One range gives true, while zero or two ranges give false.
        /// </summary>
        public override bool SupportBaseline => TimeRangeDescriptors.Length == 1;

        public override bool AreDataSplit => true;

        public ITimeRangeDescriptor[] TimeRangeDescriptors { get; private set; }

        /// <summary>
        /// Sorting by BeginTimestamp makes two instances built from the same ranges in any order
        /// compare equal.
        /// </summary>
        public TimeRangeSplitModeDescriptor(IEnumerable<ITimeRangeDescriptor> timeRangeDescriptors)
        {
            TimeRangeDescriptors = timeRangeDescriptors
                                   .OrderBy(t => t.BeginTimestamp)
                                   .ToArray();
        }

        /// <summary>
        /// TimeRangeDescriptors stays null until ReadXml assigns it.
        /// </summary>
        public TimeRangeSplitModeDescriptor()
        { }

        public override bool Equals(ISeriesSplitModeDescriptor? other)
        {
            // A null argument, another descriptor type or a different range count returns false
            // before any range is compared.
            if (other is not TimeRangeSplitModeDescriptor timeRangeSplitModeDescriptor || timeRangeSplitModeDescriptor.TimeRangeDescriptors.Length != TimeRangeDescriptors.Length)
            {
                return false;
            }
            // Ranges are compared pairwise by index using each range's own Equals, so order
            // matters. Ranges read from XML keep file order and are not re-sorted.
            for (var i = 0; i < TimeRangeDescriptors.Length; i++)
            {
                var thisTimeRangeDescriptor = TimeRangeDescriptors[i];
                var otherTimeRangeDescriptor = timeRangeSplitModeDescriptor.TimeRangeDescriptors[i];
                if (thisTimeRangeDescriptor.Equals(otherTimeRangeDescriptor) == false)
                {
                    return false;
                }
            }
            return true;
        }

        public override void ReadXml(XmlReader reader)
        {
            TimeRangeDescriptors = ReadTimeRangeDescriptors(reader)
                .ToArray();
        }

        public override void WriteXml(XmlWriter writer)
        {
            // The wrapping element lets ReadTimeRangeDescriptors reach the inner list with one
            // Read.
            writer.WriteStartElement(XML_ELEMENT_TIME_RANGE_SPLIT_MODE_DESCRIPTOR);
            WriteTimeRangeDescriptors(writer, TimeRangeDescriptors);
            writer.WriteEndElement();
        }
    }
}
