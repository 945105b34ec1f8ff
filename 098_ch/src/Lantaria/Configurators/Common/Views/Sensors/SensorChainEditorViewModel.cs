using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;

namespace Lantaria.Configurators.Common.Views.Sensors;

public class SensorChainEditorViewModel : LantariaViewModel, ICustomDialogViewModel, IDisposable
{
    private static readonly ISensorChainsPropertiesEditorViewModelFactory[] _propertiesFactories =
    {
        new ComposedSensorChainPropertiesEditorViewModelFactory(),
        new GenericTransducerSensorChainPropertiesEditorViewModelFactory()
    };

    public SensorChainEditorViewModel(ISensorChain sensorChain)
    {
        SensorChain = sensorChain;
        PropertiesViewModel = _propertiesFactories.FirstOrDefault(f => f.IsApplicable(sensorChain))?.CreateSensorChainPropertiesViewModel(sensorChain);
        ParametersViewModel = SensorChainsParametersEditorViewModelFactoryFactory.GetFactory(sensorChain)?.CreateSensorChainParametersViewModel(sensorChain);
        OkCommand = new DelegateCommand(() => DialogResult = true);
        CancelCommand = new DelegateCommand(() => DialogResult = false);
    }

    public ISensorChain SensorChain { get; }

    public SensorChainPropertiesViewModel PropertiesViewModel { get; }

    public SensorChainParametersViewModel ParametersViewModel { get; }

    public bool? DialogResult
    {
        get => GetValue<bool?>(nameof(DialogResult));
        set => SetValue(value, nameof(DialogResult));
    }

    public DelegateCommand OkCommand { get; }

    public DelegateCommand CancelCommand { get; }

    public void Dispose()
    {
        (PropertiesViewModel as IDisposable)?.Dispose();
        (ParametersViewModel as IDisposable)?.Dispose();
    }
}
