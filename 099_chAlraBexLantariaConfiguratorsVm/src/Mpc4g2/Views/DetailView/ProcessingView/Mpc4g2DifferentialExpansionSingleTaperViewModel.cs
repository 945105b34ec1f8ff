/*
 * Exposes a dual channel's differential expansion single taper processing block and its protection
 * section to the view. The constructor stores the dialog service, sets the channel and builds a
 * command that opens the initial gap calculator on the protection section read when the command
 * runs.
 */
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView;

public class Mpc4g2DifferentialExpansionSingleTaperViewModel : Mpc4g2ProtectionSectionViewModel
{
    #region fields

    private readonly IDialogService _dialogService;

    #endregion

    public Mpc4g2DualChannel Channel
    {
        get => GetValue<Mpc4g2DualChannel>(global::StringTable.Get(17991));
        set => SetValue(value, global::StringTable.Get(17999));
    }

    [DependsOnProperty("Channel")]
    public Mpc4g2DifferentialExpansionSingleTaperProcessingBlock ProcessingBlock =>
        (Mpc4g2DifferentialExpansionSingleTaperProcessingBlock)Channel.ProcessingBlock;

    public Mpc4g2DifferentialExpansionSingleTaperProcessingBlockProtectionSection
        ProcessingBlockProtectionSection => ProcessingBlock?.Protection;
    public DelegateCommand OpenInitialGapCalculatorCommand { get => GetValue<DelegateCommand>(global::StringTable.Get(18007)); set => SetValue(value, global::StringTable.Get(18039)); }

    public Mpc4g2DifferentialExpansionSingleTaperViewModel(
        Mpc4g2DualChannel channel,
        IDialogService dialogService,
        ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters.IsNonEditableViewModelCreatorParameters
            parameters) : base(parameters.IsNonEditable)
    {
        _dialogService = dialogService;
        Channel = channel;
        OpenInitialGapCalculatorCommand = new DelegateCommand(OpenInitialGapCalculator);
    }

    private void OpenInitialGapCalculator()
    {
        // A new calculator view model is built on each run, so it binds to the section of the
        // Channel current at that moment; null goes as the second argument.
        _dialogService.ShowCustomDialog(
            new Mpc4g2InitialGapCalculatorViewModel(ProcessingBlockProtectionSection), null);
    }
}
