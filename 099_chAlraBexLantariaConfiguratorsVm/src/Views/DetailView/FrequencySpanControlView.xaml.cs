/*
 * Backs a frequency span field for one protection spectrum owner. It builds a localized tooltip
 * from the owner's sampling rate, spectrum line count and bandwidth. Through an async command it
 * opens a dialog on a clone of the owner's frequency span parameters, and only a confirmed dialog
 * copies the edits back inside an undo/redo transaction. The owner must be set before the command
 * runs.
 */
using ch.AlraBex.Lantaria.ObjectDefinition.ObjectCloner;
using System.Threading.Tasks;

using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Clients;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Wpf.Commands;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;

using Lantaria.Configurators.Common.Views.FrequencySpan;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.DetailView
{
    public class FrequencySpanControlViewModel : LantariaViewModel
    {
        #region Fields

        /// <summary>
        /// Taken once from the Prism service provider in the constructor and reused by every run of
        /// the command.
        /// </summary>
        private readonly IDialogService _dialogService;

        #endregion
        #region Properties

        public IMpc4g2ProtectionSpectrumDataEntityOwner ProtectionSpectrumDataEntityOwner
        {
            get => GetValue<IMpc4g2ProtectionSpectrumDataEntityOwner>();
            set => SetValue(value);
        }

        public AsyncDelegateCommand FrequencySpanOpenCommand
        {
            get => GetValue<AsyncDelegateCommand>();
            set => SetValue(value);
        }

        /// <summary>
        /// Computed on each read with no stored value, so it always reflects the owner's current
        /// sampling and spectrum values.
        /// </summary>
        public string FrequencySpanTooltipText => GetFrequencySpanTooltipText();

        public bool IsNonEditable
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        #endregion

        public FrequencySpanControlViewModel()
        {
            _dialogService = PrismServiceProvider.Instance.GetService<IDialogService>()!;

            FrequencySpanOpenCommand = new AsyncDelegateCommand(FrequencySpanOpen);
        }

        private string GetFrequencySpanTooltipText()
        {
            // A null owner yields an empty tooltip rather than an exception, so the view can bind
            // before the owner is assigned.
            return ProtectionSpectrumDataEntityOwner is null
                ? string.Empty
                : string.Format(Localization.Clients.Configurators.FrequencySpan.FrequencySpanFixFreqTooltip, ProtectionSpectrumDataEntityOwner.Sampling.Rate, ProtectionSpectrumDataEntityOwner.Spectrum.LineCount, ProtectionSpectrumDataEntityOwner.Sampling.Bandwidth);
        }

        private async Task FrequencySpanOpen()
        {
            // Dereferences the owner without a null check, so the command expects
            // ProtectionSpectrumDataEntityOwner to be set. The original object is kept so
            // confirmed edits can be written into it in place.
            FrequencySpanParameters previousFrequencySpanParameters = ProtectionSpectrumDataEntityOwner.FrequencySpanParameters;
            // The dialog edits a clone, so cancelling leaves the original parameters untouched.
            FrequencySpanParameters editedFrequencySpanParameters = previousFrequencySpanParameters.Clone();
            // The clone is given the original's parent explicitly, so the edited copy sits under
            // the same parent as the original while the dialog works on it.
            editedFrequencySpanParameters.Parent = previousFrequencySpanParameters.Parent;

            FrequencySpanDialogViewModel frequencySpanDialogViewModel = new FrequencySpanDialogViewModel(
                editedFrequencySpanParameters,
                ProtectionSpectrumDataEntityOwner.FrequencySpanIso2954CompatibleAvailable,
                ProtectionSpectrumDataEntityOwner.FrequencySpanNotchFilterAvailable,
                ProtectionSpectrumDataEntityOwner.FrequencySpanHighPassAvailable,
                Mpc4g2BandFiltering.PossibleCutOffFrequencyAttenuation,
                null,
                IsNonEditable);

            using (Transaction transaction = UndoRedoManager.Instance.StartTransaction(string.Format(Localization.Clients.Configurators.FrequencySpan.FrequencySpanParametersModified, ProtectionSpectrumDataEntityOwner.ProcessingBlock.Name)))
            {
                // When the dialog is not confirmed, the using block disposes the transaction
                // without Commit being called.
                if (_dialogService.ShowCustomDialog(frequencySpanDialogViewModel) == true)
                {
                    // Values are copied into the existing instance, not swapped for the clone, so
                    // anything holding the original object sees the change. Commit follows the
                    // copy so the transaction covers it.
                    previousFrequencySpanParameters.CopyFrom(editedFrequencySpanParameters);
                    transaction.Commit();
                }
            }
        }
    }
}
