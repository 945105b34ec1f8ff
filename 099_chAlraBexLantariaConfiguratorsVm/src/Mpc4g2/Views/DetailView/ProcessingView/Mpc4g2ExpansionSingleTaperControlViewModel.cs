namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    using System.Collections.Generic;
    using System.Linq;
    using Lantaria.Common.Configuration.Slots;
    using Configuration;
    using Prism.Commands;
    using Wpf.Services.Dialogs;
    using Wpf.Structure;
    using Lantaria.Common.Windows.Service;
    using Lantaria.Configuration.Mpc4g2;

    /// <summary>
    /// View model of the expansion single taper control.
    /// </summary>
    public class Mpc4g2ExpansionSingleTaperControlViewModel : LantariaViewModelWithDependencies<Mpc4g2DualChannel>
    {
        private readonly IDialogService _dialogService;

        /// <summary>
        /// Holds the dual channel set through the owning control's Channel property.
        /// SingleChannelSlots is marked as depending on it and is re-evaluated when it changes.
        /// </summary>
        public override Mpc4g2DualChannel Model
        {
            get => GetValue<Mpc4g2DualChannel>();
            set => SetValue(value);
        }

        /// <summary>
        /// Gets a collection of all single slots.
        /// </summary>
        /// <value>
        /// The single channel slots.
        /// </value>
        [DependsOnProperty(nameof(Model))]
        public IEnumerable<Slot<Mpc4g2Channel>> SingleChannelSlots => Model == null
            ? Enumerable.Empty<Slot<Mpc4g2Channel>>()
            : Model.GetSingleChannelSlots();
   
        /// <summary>
        /// Gets or sets value indicating whether this instance is non-editable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is non editable; otherwise, <c>false</c>.
        /// </value>
        public bool IsNonEditable
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// Evaluated on every read and never raises a change notification.
        /// </summary>
        public PhysicalQuantity RampAnglePhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.Angle;

        /// <summary>
        ///     Gets or sets the protection section.
        /// </summary>
        /// <value>
        ///     The protection section.
        /// </value>
        public Configuration.Mpc4g2.Mpc4g2ExpansionSingleTaperProcessingBlockProtectionSection ProcessingBlockProtectionSection
        {
            get => GetValue<Configuration.Mpc4g2.Mpc4g2ExpansionSingleTaperProcessingBlockProtectionSection>();
            set { SetValue(value); }
        }

        /// <summary>
        ///  Gets or sets the OpenInitial gap command.
        /// </summary>
        public DelegateCommand OpenInitialGapCalculatorCommand
        {
            get => GetValue<DelegateCommand>();
            set => SetValue(value);
        }

        /// <summary>
        /// Gets or sets the expansion description.
        /// </summary>
        public string ExpansionDescription
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        /// <summary>
        /// Gets or sets the sensor mounting description.
        /// </summary>
        /// <value>
        /// The sensor mounting description.
        /// </value>
        public string SensorMountingDescription
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        /// <summary>
        /// Gets or sets the expansion text.
        /// </summary>
        /// <value>
        /// The expansion text.
        /// </value>
        public string ExpansionText
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2ExpansionSingleTaperControlViewModel" /> class.
        /// </summary>
        public Mpc4g2ExpansionSingleTaperControlViewModel()
        {
            // The XAML object element creates this view model, which requires a parameterless
            // constructor. The dialog service is therefore taken from the shared Prism service
            // provider instead of being injected.
            _dialogService = ((Lantaria.Service.IServiceProvider)PrismServiceProvider.Instance).GetService<IDialogService>();
            // The command has no can-execute predicate, so it stays executable whether or not
            // IsNonEditable is set.
            OpenInitialGapCalculatorCommand = new DelegateCommand(OpenInitialGapCalculator);
        }

        /// <summary>
        /// Functionality executed when OpenInitialGapCalculatorCommand is executed.
        /// </summary>
        private void OpenInitialGapCalculator()
        {
            // Passes the protection section as it is at execution time, which is null until the
            // control's ProtectionSection is set. A new dialog view model is created on every
            // execution.
            _dialogService.ShowCustomDialog(new Mpc4g2InitialGapCalculatorViewModel(ProcessingBlockProtectionSection), null);
        }
    }
}
