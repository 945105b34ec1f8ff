using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using Prism.Commands;

namespace Lantaria.Configurators.Common.Views.Sensors;

public class SensorChainSelectorViewModel : SensorChainListingViewModel, ICustomDialogViewModel
{
    public SensorChainSelectorViewModel()
    {
        SelectCommand = new DelegateCommand(() => DialogResult = true, () => SelectedSensorChain != null);
        CancelCommand = new DelegateCommand(() => DialogResult = false);
    }

    public bool? DialogResult
    {
        get => GetValue<bool?>(nameof(DialogResult));
        set => SetValue(value, nameof(DialogResult));
    }

    public DelegateCommand SelectCommand { get; }

    public DelegateCommand CancelCommand { get; }

    protected override void HandleAfterNewValueSet<T>(string? propertyName, T? previousValue, T? newValue) where T : default
    {
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
        if (propertyName == nameof(SelectedSensorChain))
        {
            SelectCommand?.RaiseCanExecuteChanged();
        }
    }
}
