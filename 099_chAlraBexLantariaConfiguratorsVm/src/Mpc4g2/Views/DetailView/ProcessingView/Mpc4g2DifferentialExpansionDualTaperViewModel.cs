/*
 * View model for a dual-taper differential expansion processing view. It holds the dual channel
 * and exposes that channel's processing block and the block's protection section. It also provides
 * a command that opens the initial gap calculator dialog for that section.
 */
using Prism.Commands;

using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
	public class Mpc4g2DifferentialExpansionDualTaperViewModel : Mpc4g2ProtectionSectionViewModel
	{
        #region Fields

        private readonly IDialogService _dialogService;

        #endregion

        #region Properties

        public Mpc4g2DualChannel Channel
        {
            get => GetValue<Mpc4g2DualChannel>();
            set => SetValue(value);
        }

        /// <summary>
        /// The direct cast requires Channel to be set and its processing block to be a dual-taper
        /// block; another block type throws InvalidCastException, while a null block yields null.
        /// </summary>
        [DependsOnProperty(nameof(Channel))]
        public Mpc4g2DifferentialExpansionDualTaperProcessingBlock ProcessingBlock
            => (Mpc4g2DifferentialExpansionDualTaperProcessingBlock)Channel.ProcessingBlock;

        public Mpc4g2DifferentialExpansionDualTaperProcessingBlockProtectionSection ProcessingBlockProtectionSection
            => ProcessingBlock?.Protection;

        public DelegateCommand OpenInitialGapCalculatorCommand
        {
            get => GetValue<DelegateCommand>();
            set => SetValue(value);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Editability comes from the creator parameters and goes to the base class; the dialog
        /// service is kept for the command.
        /// </summary>
        public Mpc4g2DifferentialExpansionDualTaperViewModel(
            Mpc4g2DualChannel channel,
            IDialogService dialogService,
            IsNonEditableViewModelCreatorParameters parameters) : base(parameters.IsNonEditable)
        {
            _dialogService = dialogService;
            Channel = channel;
            OpenInitialGapCalculatorCommand = new DelegateCommand(OpenInitialGapCalculator);
        }

        #endregion

        #region Methods

        private void OpenInitialGapCalculator()
        {
            // The section is read when the command runs, so it follows whatever Channel holds at
            // that moment.
            _dialogService.ShowCustomDialog(new Mpc4g2InitialGapCalculatorViewModel(ProcessingBlockProtectionSection));
        }

        #endregion
    }
}
