/*
 * Backs the cutoff-frequency control with an open command that edits a clone of CutoffFrequencies
 * in a custom dialog inside an undo/redo transaction, copying the edits back and committing only
 * when the dialog returns true.
 */
using ch.AlraBex.Lantaria.ObjectDefinition.ObjectCloner;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Wpf.Commands;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.ProcessingControls
{
    public class CutoffFrequenciesControlViewModel : LantariaViewModel
    {
        #region Members
        
        private readonly IDialogService _dialogService;

        #endregion Members

        #region Properties

        public CutoffFrequenciesParameters CutoffFrequencies
        {
            get => GetValue<CutoffFrequenciesParameters>();
            set => SetValue(value);
        }

        public PhysicalValue LowPassCutoffFrequencyUpperLimit
        {
            get => GetValue<PhysicalValue>();
            set => SetValue(value);
        }

        public AsyncDelegateCommand OpenCommand
        {
            get => GetValue<AsyncDelegateCommand>();
            set => SetValue(value);
        }

        #endregion Properties

        #region Constructor

        public CutoffFrequenciesControlViewModel()
        {
            // The dialog service is resolved once from the shared service provider when the view
            // model is created.
            _dialogService = PrismServiceProvider.Instance.GetService<IDialogService>();
            OpenCommand = new AsyncDelegateCommand(Open);
        }

        #endregion Constructor

        #region Methods

        private async Task Open()
        {
            // Edits go to a clone, so cancelling the dialog leaves the bound CutoffFrequencies
            // unchanged; this needs CutoffFrequencies to be set before the command runs.
            var editableMeasurements = CutoffFrequencies.Clone<CutoffFrequenciesParameters>();
            editableMeasurements.Parent = CutoffFrequencies.Parent;
            var viewModel = new CutoffFrequenciesDialogViewModel(editableMeasurements);
            // The transaction opens before the dialog and is disposed when Open returns; a false
            // or null dialog result skips Commit.
            using var frequencySpanTransaction = UndoRedoManager.Instance.StartTransaction(Localization.Clients.Configurators.FrequencySpan.CutoffFrequencyParametersModified);
            if (_dialogService.ShowCustomDialog(viewModel) == true)
            {
                CutoffFrequencies.CopyFrom(editableMeasurements);
                frequencySpanTransaction.Commit();
            }
        }

        #endregion Methods
    }
}
