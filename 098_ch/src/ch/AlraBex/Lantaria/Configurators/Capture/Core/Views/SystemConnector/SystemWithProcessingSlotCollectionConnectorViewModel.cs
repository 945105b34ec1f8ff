using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Capture.Core.Views.Systems;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Core.Views.SystemConnector;

public class SystemWithProcessingSlotCollectionConnectorViewModel : LantariaViewModel, ISystemViewModel
{
    public SystemWithProcessingSlotCollectionConnectorViewModel(ISystemWithProcessingSlotCollection system, SelectionViewModelParameters parameters)
    {
        System = system;
    }

    public ISystem System { get; }
}
