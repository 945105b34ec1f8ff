/*
 * Backs the view of a dual bearing absolute processing block by holding the protection section,
 * its owning dual channel and the chosen vMax calculation method, and it opens the frequency span
 * dialog. VMaxMethod mirrors the section's Method in both directions. A change on the section is
 * copied into VMaxMethod, and a new VMaxMethod set from the view replaces the section's
 * VElteToEntity and Method in one undo transaction. The frequency span dialog edits a copy of the
 * X single channel's parameters, and the result is applied inside a transaction only when the
 * dialog is confirmed. Both services are taken from PrismServiceProvider in the constructor.
 */
using ch.AlraBex.Lantaria.ObjectDefinition.ObjectCloner;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Wpf.Commands;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Service;
using Lantaria.Configurators.Common.Views.FrequencySpan;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    public class Mpc4g2DualBearingAbsoluteProcessingViewModel : Mpc4g2ProtectionSectionViewModel
    {
        /// <summary>
        /// Resolved once in the constructor, after ProtectionSection and Channel are already set.
        /// </summary>
        private readonly IDialogService _dialogService;
        private readonly Mpc4g2VElteToEntityFactoryFactory _vElteToEntityFactoryFactory;

        public Mpc4g2DualChannel Channel
        {
            get { return GetValue<Mpc4g2DualChannel>(); }
            set { SetValue(value); }
        }

        [DependsOnProperty(nameof(Channel))]
        public Mpc4g2DualBearingAbsoluteProcessingBlock ProcessingBlock => Channel?.ProcessingBlock as Mpc4g2DualBearingAbsoluteProcessingBlock;

        /// <summary>
        /// Kept equal to ProtectionSection.Method; setting it to a different value is what rewrites
        /// the section, as handled in HandleAfterNewValueSet.
        /// </summary>
        public Mpc4g2VMaxMethod VMaxMethod
        {
            get { return GetValue<Mpc4g2VMaxMethod>(); }
            set { SetValue(value); }
        }

        public Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection ProtectionSection
        {
            get => GetValue<Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection>();
            set => SetValue(value);
        }

        public AsyncDelegateCommand FrequencySpanOpenCommand { get; }

        public Mpc4g2DualBearingAbsoluteProcessingViewModel(Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection protectionSection,IsNonEditableViewModelCreatorParameters parameters) : base(parameters.IsNonEditable)
        {
            // Setting ProtectionSection first attaches the handler and copies its Method into
            // VMaxMethod. Because the two then match, no transaction starts, which matters because
            // the factory field is still unset at this point.
            ProtectionSection = protectionSection;
            // Throws InvalidCastException if the block's channel is not a dual channel.
            Channel = (Mpc4g2DualChannel)protectionSection.ProcessingBlock.Channel;
            FrequencySpanOpenCommand = new AsyncDelegateCommand(FrequencySpanOpen);
            _dialogService = PrismServiceProvider.Instance.GetService<IDialogService>();
            _vElteToEntityFactoryFactory = PrismServiceProvider.Instance.GetService<Mpc4g2VElteToEntityFactoryFactory>();
        }

        private async Task FrequencySpanOpen()
        {
            // This cast throws if the block is of another type, whereas the ProcessingBlock
            // property returns null in that case.
            Mpc4g2DualBearingAbsoluteProcessingBlock dualBearingAbsoluteProcessingBlock = (Mpc4g2DualBearingAbsoluteProcessingBlock)Channel.ProcessingBlock;
            FrequencySpanParameters originalFrequencySpanParameters = dualBearingAbsoluteProcessingBlock.Protection.XProcessingBlock.Protection.FrequencySpanParameters;
            // The dialog edits a clone, so a cancelled dialog leaves the original parameters
            // untouched.
            FrequencySpanParameters frequencySpanParameters =
                originalFrequencySpanParameters.Clone();
            // The clone is also given the original's Parent.
            frequencySpanParameters.Parent = originalFrequencySpanParameters.Parent;
            // The availability flags for ISO 2954 compatibility, notch filter and high pass are
            // read from the X single block's protection.
            FrequencySpanDialogViewModel frequencySpanDialogViewModel = new(frequencySpanParameters, ProcessingBlock.Protection.XProcessingBlock.Protection.FrequencySpanIso2954CompatibleAvailable,
                ProcessingBlock.Protection.XProcessingBlock.Protection.FrequencySpanNotchFilterAvailable,
                ProcessingBlock.Protection.XProcessingBlock.Protection.FrequencySpanHighPassAvailable, Mpc4g2BandFiltering.PossibleCutOffFrequencyAttenuation, null,IsNonEditable);
            // The transaction is opened before the dialog, so everything applied after a confirm
            // forms one undo step named after the processing block.
            using (var transaction =
                   UndoRedoManager.Instance.StartTransaction(string.Format(
                       Localization.Clients.Configurators.FrequencySpan.FrequencySpanParametersModified,
                       Channel.ProcessingBlock.Name)))
            {
                // A false or null dialog result leaves the transaction uncommitted and applies
                // nothing.
                if(_dialogService.ShowCustomDialog(frequencySpanDialogViewModel) == true)
                {
                    // The edited copy is handed to the dual protection, which sets it on the
                    // single channels.
                    dualBearingAbsoluteProcessingBlock.Protection.SetFrequencySpanParametersToSingleChannels(frequencySpanParameters);
                    transaction.Commit();
                }
            }
        }

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
            switch (propertyName)
            {
                case nameof(ProtectionSection):
                {
                    // Removing the handler before adding it keeps the section from having it
                    // attached twice when the same section is set again.
                    UnsubscribeFromProtectionSectionPropertyChanged(ProtectionSection);

                    // A null section attaches nothing and leaves VMaxMethod unchanged.
                    if (newValue is Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection dualBearingAbsoluteProcessingBlockProtectionSection)
                    {
                        SubscribeToProtectionSectionPropertyChanged(dualBearingAbsoluteProcessingBlockProtectionSection);
                        VMaxMethod = dualBearingAbsoluteProcessingBlockProtectionSection.Method;
                    }
                }
                    break;
                case nameof(VMaxMethod):
                {
                    if (ProtectionSection != null)
                    {
                        // This equality check ends the round trip. Setting Method below raises
                        // PropertyChanged, which sets VMaxMethod to the same value, and on that
                        // pass the check finds them equal, so no second transaction starts.
                        if (!ProtectionSection.Method.Equals(VMaxMethod))
                        {
                            using (var transaction = UndoRedoManager.Instance.StartTransaction(string.Format(
                                       Localization.Packages.Vm600.Mpc4g2.Mpc4g2DualBearingAbsoluteProcessing_CalculationMethodModified,
                                       ProtectionSection.VElteToEntity.Name)))
                            {
                                // The factory builds the replacement from the new method and the
                                // current entity; entity and Method change inside the same
                                // transaction, so one undo step covers both.
                                ProtectionSection.VElteToEntity = _vElteToEntityFactoryFactory.CreateEntity(VMaxMethod, ProtectionSection.VElteToEntity);
                                ProtectionSection.Method = VMaxMethod;
                                transaction.Commit();
                            }
                        }
                    }
                }
                    break;

            }
        }

        private void OnProtectionSectionPropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only Method changes are mirrored, including changes made outside this view model.
            if (e.PropertyName == nameof(Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection.Method))
            {
                if (sender is Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection dualBearingAbsoluteProcessingBlockProtectionSection)
                {
                    VMaxMethod = dualBearingAbsoluteProcessingBlockProtectionSection.Method;
                }
            }
        }

        private void SubscribeToProtectionSectionPropertyChanged(
            Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection dualBearingAbsoluteProcessingBlockProtectionSection)
        {
            if (dualBearingAbsoluteProcessingBlockProtectionSection != null)
            {
                dualBearingAbsoluteProcessingBlockProtectionSection.PropertyChanged +=
                    OnProtectionSectionPropertyChanged;
            }
        }

        private void UnsubscribeFromProtectionSectionPropertyChanged(
            Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection dualBearingAbsoluteProcessingBlockProtectionSection)
        {
            if (dualBearingAbsoluteProcessingBlockProtectionSection != null)
            {
                dualBearingAbsoluteProcessingBlockProtectionSection.PropertyChanged -=
                    OnProtectionSectionPropertyChanged;
            }
        }
    }
}
