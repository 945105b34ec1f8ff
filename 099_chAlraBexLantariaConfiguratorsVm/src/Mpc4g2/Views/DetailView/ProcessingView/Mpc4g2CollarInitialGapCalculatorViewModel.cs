using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    public class Mpc4g2CollarInitialGapCalculatorViewModel : LantariaViewModel, ICustomDialogViewModel
    {
        public Mpc4g2CollarInitialGapCalculatorViewModel(Mpc4g2DualExpansionCollarProcessingBlockProtectionSectionBase protectionSection)
        {
            OkCommand = new DelegateCommand(() => DialogResult = true);
            CancelCommand = new DelegateCommand(() => DialogResult = false);
            if (protectionSection != null)
            {
                protectionSection.GetNominalGap(out var nominalGap1, out var nominalGap2);
                NominalGap1 = nominalGap1;
                NominalGap2 = nominalGap2;
            }
        }

        public PhysicalValue NominalGap1 { get; }

        public PhysicalValue NominalGap2 { get; }

        public bool? DialogResult
        {
            get => GetValue<bool?>(nameof(DialogResult));
            set => SetValue(value, nameof(DialogResult));
        }

        public DelegateCommand OkCommand { get; }

        public DelegateCommand CancelCommand { get; }
    }
}
