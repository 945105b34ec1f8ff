/*
 * Requires property change notification plus a Prism command that resets default limits.
 */
using System.ComponentModel;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Sensors.Editor.SensorOkChecks
{
    public interface ISensorOkCheckViewModel : INotifyPropertyChanged
    {
        DelegateCommand ResetDefaultLimitsCommand { get; }
    }
}
