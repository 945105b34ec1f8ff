using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;

namespace ch.AlraBex.Lantaria.Configurators.Capture.OpcUa.Views.StatesGroup;

public class OpcUaStatesGroupViewModel : LantariaViewModelWithTransactionDependency<OpcUaStatesGroup>
{
    public sealed override OpcUaStatesGroup Model
    {
        get => GetValue<OpcUaStatesGroup>();
        set => SetValue(value);
    }

    public OpcUaStatesGroupViewModel(OpcUaStatesGroup opcUaStatesGroup, IDialogService dialogService, IWizardService wizardService)
    {
        Model = opcUaStatesGroup;
    }
}
