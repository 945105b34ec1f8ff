/*
 * View model for a dual channel's absolute shaft processing block. It exposes the channel, the
 * block cast to its concrete type, the measurement types derived from the block's protection
 * domains, and a command that edits frequency span settings. The channel lives in the base class's
 * value store, and the dependent properties are re-evaluated when Channel changes. The command
 * edits a clone of the X processing block's frequency span parameters in a dialog. Only when the
 * dialog returns true does it hand the clone to the single channels, inside an undo/redo
 * transaction.
 */
using ch.AlraBex.Lantaria.ObjectDefinition.ObjectCloner;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Wpf.Commands;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lantaria.Configurators.Common.Views.FrequencySpan;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    public class Mpc4g2DualShaftAbsoluteProcessingViewModel : Mpc4g2ProtectionSectionViewModel
    {
        #region Fields

        /// <summary>
        /// Resolved once in the constructor from the Prism service provider and used only to show
        /// the frequency span dialog.
        /// </summary>
        private readonly IDialogService _dialogService;

        #endregion

        #region Constructors

        public Mpc4g2DualShaftAbsoluteProcessingViewModel(Mpc4g2DualChannel channel,
            IsNonEditableViewModelCreatorParameters parameters) : base(parameters.IsNonEditable)
        {
            Channel = channel;
            FrequencySpanOpenCommand = new AsyncDelegateCommand(FrequencySpanOpen);
            _dialogService = PrismServiceProvider.Instance.GetService<IDialogService>();
        }

        #endregion

        #region Properties

        public Mpc4g2DualChannel Channel
        {
            get => GetValue<Mpc4g2DualChannel>(nameof(Channel));
            set => SetValue(value, nameof(Channel));
        }


        /// <summary>
        /// Hard cast, so Channel.ProcessingBlock must be a Mpc4g2DualShaftAbsoluteProcessingBlock
        /// or reading this property throws.
        /// </summary>
        [DependsOnProperty(nameof(Channel))]
        public Mpc4g2DualShaftAbsoluteProcessingBlock ProcessingBlock =>
            (Mpc4g2DualShaftAbsoluteProcessingBlock)Channel.ProcessingBlock;


        /// <summary>
        /// Each read builds a new deferred LINQ query that maps every protection domain to a
        /// measurement type identifier when enumerated.
        /// </summary>
        [DependsOnProperty(nameof(Channel))]
        public IEnumerable<MeasurementTypeIdentifier> ListFilterMeasurementTypes => ProcessingBlock.Protection.Domains
            .Select(MeasurementTypeIdentifierHelper.DataEntityDomainToMeasurementTypeIdentifier);

        public AsyncDelegateCommand FrequencySpanOpenCommand { get; }

        #endregion

        #region Methods

        private async Task FrequencySpanOpen()
        {
            //Edit a clone first

            //if ok then set back
            var block = (Mpc4g2DualShaftAbsoluteProcessingBlock)Channel.ProcessingBlock;
            // Only the X processing block's parameters are read, and the accepted result goes to
            // SetFrequencySpanParametersToSingleChannels rather than being assigned back here.
            var frequencySpanParametersOrg = block.Protection.XProcessingBlock.Protection.FrequencySpanParameters;
            var frequencySpanParametersCloned =
                frequencySpanParametersOrg.Clone<FrequencySpanParameters>();
            // Parent is assigned explicitly so the clone refers to the same parent object as the
            // original.
            frequencySpanParametersCloned.Parent = frequencySpanParametersOrg.Parent;


            var dialogModel = new FrequencySpanDialogViewModel(frequencySpanParametersCloned,
                ProcessingBlock.Protection.XProcessingBlock.Protection.FrequencySpanIso2954CompatibleAvailable,
                ProcessingBlock.Protection.XProcessingBlock.Protection.FrequencySpanNotchFilterAvailable,
                ProcessingBlock.Protection.XProcessingBlock.Protection.FrequencySpanHighPassAvailable,
                Mpc4g2BandFiltering.PossibleCutOffFrequencyAttenuation,
                null,
                isNonEditable: IsNonEditable);

            // The transaction is opened before the dialog is shown, and Commit is reached only on
            // acceptance; on cancel the original parameters stay untouched because the dialog
            // edited only the clone.
            using (var transaction =
                   UndoRedoManager.Instance.StartTransaction(string.Format(
                       FrequencySpan.FrequencySpanParametersModified,
                       Channel.ProcessingBlock.Name)))
            {
                // ShowCustomDialog returns a nullable bool, so both false and null count as
                // cancel.
                if (_dialogService.ShowCustomDialog(dialogModel) == true)
                {
                    block.Protection.SetFrequencySpanParametersToSingleChannels(frequencySpanParametersCloned);
                    transaction.Commit();
                }
            }
        }

        #endregion
    }
}
