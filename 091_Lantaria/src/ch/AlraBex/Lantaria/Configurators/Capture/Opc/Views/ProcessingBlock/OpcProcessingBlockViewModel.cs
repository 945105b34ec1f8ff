using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Opc.Views.ProcessingBlock
{
    public class OpcProcessingBlockViewModel : LantariaViewModelWithTransactionDependency<OpcProcessingBlock>
    {
        private readonly IDialogService _dialogService;

        private readonly IWizardService _wizardService;

        public sealed override OpcProcessingBlock Model
        {
            get => GetValue<OpcProcessingBlock>();
            set => SetValue(value);
        }

        public OpcProcessingBlockViewModel(OpcProcessingBlock opcProcessingBlock, IDialogService dialogService, IWizardService wizardService)
        {
            Model = opcProcessingBlock;
            _dialogService = dialogService;
            _wizardService = wizardService;
        }
    }
}
