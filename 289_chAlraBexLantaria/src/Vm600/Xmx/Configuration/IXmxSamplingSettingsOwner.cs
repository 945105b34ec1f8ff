/*
 * Sampling settings owner that raises property-change notifications through
 * INotifyPropertyChanged.
 */
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

public interface IXmxSamplingSettingsOwner : INotifyPropertyChanged
{
    XmxSamplingSettings Sampling { get; }
}
