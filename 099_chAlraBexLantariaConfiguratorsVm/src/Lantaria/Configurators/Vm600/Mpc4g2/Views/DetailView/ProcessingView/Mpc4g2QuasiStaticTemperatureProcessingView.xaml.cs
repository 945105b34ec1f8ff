/*
 * Lets the offset of a quasi-static temperature channel be edited and shown. The view model maps
 * Offset onto the Gap of the DC domain parameters, which it reaches from the channel via its
 * processing block, protection and data entity. Edits are wrapped in undo-redo transactions. A
 * weak subscription to an object watcher on those parameters re-announces Offset whenever Gap
 * changes. The user control just initializes its XAML.
 */
using System.Windows.Controls;
using System.ComponentModel;
using ch.AlraBex.Lantaria.NotifyPropertyChange;
using System.Windows;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    public class Mpc4g2QuasiStaticTemperatureProcessingViewModel : Mpc4g2ProtectionSectionViewModel
    {
        public Mpc4g2SingleChannel Channel
        {
            get { return base.GetValue<Mpc4g2SingleChannel>(nameof(Channel)); }
            set { base.SetValue(value, nameof(Channel)); }
        }

        public PhysicalQuantity TemperaturePhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.Temperature;

        [LocalizedDisplayName(typeof(ProcessingBlocks), "Offset")]
        public PhysicalValue Offset
        {
            // The getter yields null rather than throwing when the channel, block, protection,
            // data entity or parameters are missing or of another type.
            get { return DcDomainParameters?.Gap; }
            // Unchanged values open no transaction. The message is built from the current Gap and
            // the new value before Gap is overwritten, and the transaction is committed
            // afterwards.
            set { if (!Equals(DcDomainParameters.Gap, value)) using (var transaction = UndoRedoManager.Instance.StartTransaction(PropertyChangeAction<PhysicalValue>.GenerateMessage(typeof(Mpc4g2QuasiStaticTemperatureProcessingViewModel), nameof(Offset), DcDomainParameters.Gap, value))) { DcDomainParameters.Gap = value; transaction.Commit(); } }
        }

        public Mpc4g2QuasiStaticTemperatureProcessingBlock ProcessingBlock => Channel?.ProcessingBlock as Mpc4g2QuasiStaticTemperatureProcessingBlock;

        public Lantaria.Common.Configuration.DataEntities.DcDomainParameters DcDomainParameters => ProcessingBlock?.Protection?.DataEntity?.DomainParameters as Lantaria.Common.Configuration.DataEntities.DcDomainParameters;

        public Mpc4g2QuasiStaticTemperatureProcessingViewModel(Mpc4g2SingleChannel channel, IsNonEditableViewModelCreatorParameters parameters)
            : base(parameters.IsNonEditable)
        {
            // This must come first, because the next line reads DcDomainParameters, which depends
            // on Channel.
            Channel = channel;

            // The watcher wraps the parameters object that is current at construction time.
            WeakEventManager<ObjectWatcher, ObjectChangedEventArgs>.AddHandler(new ObjectWatcher(DcDomainParameters), nameof(DcDomainParameters.PropertyChanged), OnDcDomainParametersWatcherObjectChanged);
        }

        private void OnDcDomainParametersWatcherObjectChanged(object sender, ObjectChangedEventArgs args)
        {
            // The handler filters on the property name, so only Gap changes raise PropertyChanged
            // for Offset.
            if (args.ChangedEventArgs is PropertyChangedEventArgs propertyChangedEventArgs && propertyChangedEventArgs.PropertyName == nameof(DcDomainParameters.Gap))
            {
                RaisePropertyChanged(nameof(Offset));
            }
        }
    }

    /// <summary>
    /// Interaction logic for Mpc4g2QuasiStaticTemperatureProcessingView.xaml
    /// </summary>
    public partial class Mpc4g2QuasiStaticTemperatureProcessingView : UserControl
    {
        public Mpc4g2QuasiStaticTemperatureProcessingView()
        {
            InitializeComponent();
        }
    }
}
