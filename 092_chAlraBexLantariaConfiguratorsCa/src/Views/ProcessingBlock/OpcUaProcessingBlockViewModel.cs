using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;

namespace ch.AlraBex.Lantaria.Configurators.Capture.OpcUa.Views.ProcessingBlock;

public class OpcUaProcessingBlockViewModel : LantariaViewModelWithTransactionDependency<OpcUaProcessingBlock>
{
    public sealed override OpcUaProcessingBlock Model
    {
        get => GetValue<OpcUaProcessingBlock>();
        set => SetValue(value);
    }

    public OpcUaProcessingBlockViewModel(OpcUaProcessingBlock opcUaProcessingBlock, IDialogService dialogService, IWizardService wizardService)
    {
        Model = opcUaProcessingBlock;
    }
}
