using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Capture.Core.Views.Systems;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Core.Views.SystemConnector;

public class SystemWithProcessingSlotCollectionConnectorViewModel : LantariaViewModel, ISystemViewModel
{
    private readonly SelectionViewModelParameters _parameters;

    public SystemWithProcessingSlotCollectionConnectorViewModel(ISystemWithProcessingSlotCollection system, SelectionViewModelParameters parameters)
    {
        SystemWithProcessingSlotCollection = system;
        _parameters = parameters;
    }

    public ISystemWithProcessingSlotCollection SystemWithProcessingSlotCollection { get; }

    public ISystem System => SystemWithProcessingSlotCollection;

    public IEnumerable<IConfigurationNode> ProcessingBlocks => SystemWithProcessingSlotCollection.ProcessingBlocks.ActiveElements;

    public IConfigurationNode SelectedProcessingBlock
    {
        get => GetValue<IConfigurationNode>();
        set => SetValue(value);
    }

    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
        if (propertyName == nameof(SelectedProcessingBlock))
        {
            _parameters?.SelectionChangedCallback?.Invoke(SelectedProcessingBlock);
        }
    }
}
