/*
 * Gives the view a dual channel's rotor expansion single taper processing block and that block's
 * protection section. Setting the channel in the constructor makes both available, and a command
 * created there shows the initial gap calculator dialog for the section.
 */
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView;

public class Mpc4g2RotorExpansionSingleTaperViewModel : Mpc4g2ProtectionSectionViewModel
{
    #region fields

    private readonly IDialogService _dialogService;

    #endregion

    #region properties

    public Mpc4g2DualChannel Channel
    {
        get => GetValue<Mpc4g2DualChannel>(global::StringTable.Get(21887));
        set => SetValue(value, global::StringTable.Get(21767));
    }

    [DependsOnProperty("Channel")]
    public Mpc4g2RotorExpansionSingleTaperProcessingBlock ProcessingBlock =>
        (Mpc4g2RotorExpansionSingleTaperProcessingBlock)Channel.ProcessingBlock;

    public Mpc4g2RotorExpansionSingleTaperProcessingBlockProtectionSection ProcessingBlockProtectionSection =>
        ProcessingBlock?.Protection;

    public DelegateCommand OpenInitialGapCalculatorCommand { get => GetValue<DelegateCommand>(global::StringTable.Get(21796)); set => SetValue(value, global::StringTable.Get(22006)); }

    #endregion

    public Mpc4g2RotorExpansionSingleTaperViewModel(
        Mpc4g2DualChannel channel,
        IDialogService dialogService,
        ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters.IsNonEditableViewModelCreatorParameters
            parameters) : base(parameters.IsNonEditable)
    {
        _dialogService = dialogService;
        Channel = channel;
        // The handler reads _dialogService and ProcessingBlockProtectionSection only when
        // executed, not when the command is created.
        OpenInitialGapCalculatorCommand = new DelegateCommand(OpenInitialGapCalculator);
    }

    private void OpenInitialGapCalculator()
    {
        _dialogService.ShowCustomDialog(new Mpc4g2InitialGapCalculatorViewModel(ProcessingBlockProtectionSection), null);
    }
}
