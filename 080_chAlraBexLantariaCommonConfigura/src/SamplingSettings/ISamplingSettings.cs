/*
 * Settable sampling mode and rate, plus a read-only bandwidth given as a float and as a physical
 * value, with change notification and equality.
 */
using System;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings
{
    public interface ISamplingSettings : IEquatable<ISamplingSettings>, INotifyPropertyChanged
    {
        SamplingMode Mode { get; set; }

        float Rate { get; set; }

        float Bandwidth { get; }

        PhysicalValue BandwidthPhysicalValue { get; }
    }
}
