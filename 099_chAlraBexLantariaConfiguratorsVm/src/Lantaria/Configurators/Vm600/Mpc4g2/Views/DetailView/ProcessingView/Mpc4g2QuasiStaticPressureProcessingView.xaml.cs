/*
 * Lets the offset of a quasi-static pressure channel be edited and shown. The view model maps
 * Offset onto the Gap of the DC domain parameters, which it reaches from the channel through the
 * processing block, protection and data entity. Writes go through an undo-redo transaction. A
 * weakly registered object watcher on those parameters turns later Gap changes into a
 * PropertyChanged for Offset. The user control only loads its XAML.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.NotifyPropertyChange;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    public class Mpc4g2QuasiStaticPressureProcessingViewModel : Mpc4g2ProtectionSectionViewModel
    {
        public Mpc4g2SingleChannel Channel
        {
            get { return base.GetValue<Mpc4g2SingleChannel>(nameof(Channel)); }
            set { base.SetValue(value, nameof(Channel)); }
        }

        public PhysicalQuantity StaticPressurePhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.StaticPressure;

        [LocalizedDisplayName(typeof(ProcessingBlocks), "Offset")]
        public PhysicalValue Offset
        {
            get { return DcDomainParameters?.Gap; }
            // The Equals check skips the transaction when the value is unchanged. The undo message
            // records the old Gap before the assignment, and the transaction is committed only
            // after Gap is set.
            set { if (!Equals(DcDomainParameters.Gap, value)) using (var transaction = UndoRedoManager.Instance.StartTransaction(PropertyChangeAction<PhysicalValue>.GenerateMessage(typeof(Mpc4g2QuasiStaticPressureProcessingViewModel), nameof(Offset), DcDomainParameters.Gap, value))) { DcDomainParameters.Gap = value; transaction.Commit(); } }
        }

        /// <summary>
        /// This is null when there is no channel or its block is not a quasi-static pressure block,
        /// which makes DcDomainParameters and Offset null as well.
        /// </summary>
        public Mpc4g2QuasiStaticPressureProcessingBlock ProcessingBlock => Channel?.ProcessingBlock as Mpc4g2QuasiStaticPressureProcessingBlock;

        public Lantaria.Common.Configuration.DataEntities.DcDomainParameters DcDomainParameters => ProcessingBlock?.Protection?.DataEntity?.DomainParameters as Lantaria.Common.Configuration.DataEntities.DcDomainParameters;

        public Mpc4g2QuasiStaticPressureProcessingViewModel(Mpc4g2SingleChannel channel, IsNonEditableViewModelCreatorParameters parameters)
            : base(parameters.IsNonEditable)
        {
            // This is set before the watcher is created, because DcDomainParameters is resolved
            // through Channel.
            Channel = channel;

            // The handler is registered through WeakEventManager so that the watched parameters do
            // not hold a strong reference to this view model.
            WeakEventManager<ObjectWatcher, ObjectChangedEventArgs>.AddHandler(new ObjectWatcher(DcDomainParameters), nameof(DcDomainParameters.PropertyChanged), OnDcDomainParametersWatcherObjectChanged);
        }

        private void OnDcDomainParametersWatcherObjectChanged(object sender, ObjectChangedEventArgs args)
        {
            // Only a Gap change refreshes Offset; changes to other properties are ignored.
            if (args.ChangedEventArgs is PropertyChangedEventArgs propertyChangedEventArgs && propertyChangedEventArgs.PropertyName == nameof(DcDomainParameters.Gap))
            {
                RaisePropertyChanged(nameof(Offset));
            }
        }
    }

    /// <summary>
    /// Interaction logic for Mpc4g2QuasiStaticPressureProcessingView.xaml
    /// </summary>
    public partial class Mpc4g2QuasiStaticPressureProcessingView : UserControl
    {
        public Mpc4g2QuasiStaticPressureProcessingView()
        {
            InitializeComponent();
        }
    }
}
