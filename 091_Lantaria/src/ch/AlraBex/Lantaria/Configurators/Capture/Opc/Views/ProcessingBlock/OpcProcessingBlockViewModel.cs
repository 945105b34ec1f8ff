using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Opc.Views.ProcessingBlock
{
    public class OpcProcessingBlockViewModel : LantariaViewModelWithTransactionDependency<OpcProcessingBlock>
    {
        public sealed override OpcProcessingBlock Model
        {
            get => GetValue<OpcProcessingBlock>();
            set => SetValue(value);
        }

        public OpcProcessingBlockViewModel(OpcProcessingBlock opcProcessingBlock, IDialogService dialogService, IWizardService wizardService)
        {
            Model = opcProcessingBlock;
        }
    }
}
