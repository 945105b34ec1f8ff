/*
 * Exposes a bindable ProbeLocation on a user control and forwards each change to the
 * OrientedProbeSetViewModel held as the DataContext of its ProbeSetRootContainer element, so that
 * view model follows whatever location is set or bound on the control.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;

//! Do not rename this namespace as it is used in XAML (Designer)
namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.OrientedProbeSet
{
    /// <summary>
    /// Interaction logic for OrientedProbeSet.xaml
    /// </summary>
    public partial class OrientedProbeSet : UserControl
    {
        /// <summary>
        /// Defaults to null, and the callback runs only when the effective value actually changes,
        /// so setting the same location again is not forwarded.
        /// </summary>
        public static readonly DependencyProperty ProbeLocationProperty = DependencyProperty.Register(nameof(ProbeLocation), typeof(MachineComponentPointLocation), typeof(OrientedProbeSet), new PropertyMetadata(default(MachineComponentPointLocation), OnProbeLocationChanged));

        public MachineComponentPointLocation ProbeLocation
        {
            get => (MachineComponentPointLocation)GetValue(ProbeLocationProperty);
            set => SetValue(ProbeLocationProperty, value);
        }

        /// <summary>
        /// Static callback shared by all instances, with d being the control whose value changed;
        /// the container's DataContext must already be an OrientedProbeSetViewModel at that moment,
        /// since the cast is not checked.
        /// </summary>
        private static void OnProbeLocationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((OrientedProbeSetViewModel)((OrientedProbeSet)d).ProbeSetRootContainer.DataContext).ProbeLocation = (MachineComponentPointLocation)e.NewValue;
        }

        public OrientedProbeSet()
        {
            InitializeComponent();
        }
    }
}
