/*
 * Backs the dual taper editor: it holds the dual channel as Model, the dual taper protection
 * section, an editability flag and three display strings, all stored by property name through
 * GetValue and SetValue. The owning control pushes these values in from its dependency properties.
 * The constructor resolves the dialog service once and wires a command that opens the initial gap
 * calculator on the section current at the moment it is run.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Service;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    public class Mpc4g2ExpansionDualTaperControlViewModel : LantariaViewModelWithDependencies<Mpc4g2DualChannel>
    {
        private readonly IDialogService _dialogService;

        public override Mpc4g2DualChannel Model
        {
            get { return GetValue<Mpc4g2DualChannel>(nameof(Model)); }
            set { SetValue(value, nameof(Model)); }
        }

        [DependsOnProperty(nameof(Model))]
        public IEnumerable<Slot<Mpc4g2Channel>> SingleChannelSlots
        {
            // Computed on every read rather than stored; while Model is null it returns an empty
            // sequence instead of throwing.
            get { return Model == null ? Enumerable.Empty<Slot<Mpc4g2Channel>>() : Model.GetSingleChannelSlots(); }
        }

        public bool IsNonEditable
        {
            get { return GetValue<bool>(nameof(IsNonEditable)); }
            set { SetValue(value, nameof(IsNonEditable)); }
        }

        public PhysicalQuantity RampAnglePhysicalQuantity
        {
            // Returns the angle quantity from SystemUnitsProvider on each read; nothing is cached
            // here.
            get { return SystemUnitsProvider.PhysicalQuantities.Angle; }
        }

        public Mpc4g2ExpansionDualTaperProcessingBlockProtectionSection ProcessingBlockProtectionSection
        {
            get { return GetValue<Mpc4g2ExpansionDualTaperProcessingBlockProtectionSection>(nameof(ProcessingBlockProtectionSection)); }
            set { SetValue(value, nameof(ProcessingBlockProtectionSection)); }
        }

        public DelegateCommand OpenInitialGapCalculatorCommand
        {
            get { return GetValue<DelegateCommand>(nameof(OpenInitialGapCalculatorCommand)); }
            set { SetValue(value, nameof(OpenInitialGapCalculatorCommand)); }
        }

        public string ExpansionDescription
        {
            get { return GetValue<string>(nameof(ExpansionDescription)); }
            set { SetValue(value, nameof(ExpansionDescription)); }
        }

        public string SensorMountingDescription
        {
            get { return GetValue<string>(nameof(SensorMountingDescription)); }
            set { SetValue(value, nameof(SensorMountingDescription)); }
        }

        public string ExpansionText
        {
            get { return GetValue<string>(nameof(ExpansionText)); }
            set { SetValue(value, nameof(ExpansionText)); }
        }

        public Mpc4g2ExpansionDualTaperControlViewModel()
        {
            // The dialog service is resolved here, once, by casting Prism's provider instance to
            // the Lantaria service provider, so a provider of another type makes the constructor
            // throw.
            _dialogService = ((ch.AlraBex.Lantaria.Service.IServiceProvider)PrismServiceProvider.Instance).GetService<IDialogService>();

            // The command has no can-execute check, so it stays enabled regardless of
            // IsNonEditable or whether a section is set.
            OpenInitialGapCalculatorCommand = new DelegateCommand(OpenInitialGapCalculator);
        }

        private void OpenInitialGapCalculator()
        {
            // Hands over whatever ProcessingBlockProtectionSection holds at click time, which is
            // null if the control has not yet forwarded a section; the second argument to
            // ShowCustomDialog is null.
            _dialogService.ShowCustomDialog(new Mpc4g2InitialGapCalculatorViewModel(ProcessingBlockProtectionSection), null);
        }
    }
}
