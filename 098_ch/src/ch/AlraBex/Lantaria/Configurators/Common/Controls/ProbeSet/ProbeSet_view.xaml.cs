/*
 * ProbeSet is a user control that takes a probe location, a maximum number of displayed probes, an
 * inversion flag and an orientation as dependency properties. Every change callback casts
 * ProbeSetRootContainer's DataContext to ProbeSetViewModel and writes the new value into the
 * property of the same name there, so that view model drives what the control shows. Callbacks
 * fire only on changes, so the registered defaults are never pushed: a ProbeSet left at its
 * defaults keeps whatever values the view model starts with.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.ProbeSet
{
    /// <summary>
    /// Interaction logic for ProbeSet.xaml
    /// </summary>
    public partial class ProbeSet : UserControl
    {
        #region Properties

        public MachineComponentPointLocation ProbeLocation
        {
            get => (MachineComponentPointLocation)GetValue(ProbeLocationProperty);
            set => SetValue(ProbeLocationProperty, value);
        }

        /// <summary>
        /// Defaults to null; the location object is forwarded to the view model as the same object.
        /// </summary>
        public static readonly DependencyProperty ProbeLocationProperty = DependencyProperty.Register(nameof(ProbeLocation),
                                                                                                      typeof(MachineComponentPointLocation),
                                                                                                      typeof(ProbeSet),
                                                                                                      new PropertyMetadata(null, OnProbeLocationChanged));

        /// <summary>
        /// Runs on every change of ProbeLocation, including a change back to null, which is written
        /// to the view model as null.
        /// </summary>
        private static void OnProbeLocationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ProbeSetViewModel)((ProbeSet)d).ProbeSetRootContainer.DataContext).ProbeLocation = (MachineComponentPointLocation)e.NewValue;
        }

        public int MaxDisplayedProbes
        {
            get => (int)GetValue(MaxDisplayedProbesProperty);
            set => SetValue(MaxDisplayedProbesProperty, value);
        }

        /// <summary>
        /// Defaults to 3, but that value reaches the view model only through a change: setting 3
        /// explicitly does nothing, while setting 5 runs OnMaxDispalyedProbesChanged and writes 5.
        /// No range check is made here, so 0 or a negative count passes through unchanged.
        /// </summary>
        public static readonly DependencyProperty MaxDisplayedProbesProperty = DependencyProperty.Register(nameof(MaxDisplayedProbes),
                                                                                                           typeof(int),
                                                                                                           typeof(ProbeSet),
                                                                                                           new PropertyMetadata(3, OnMaxDispalyedProbesChanged));

        private static void OnMaxDispalyedProbesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ProbeSetViewModel)((ProbeSet)d).ProbeSetRootContainer.DataContext).MaxDisplayedProbes = (int)e.NewValue;
        }

        public bool Inversed
        {
            get => (bool)GetValue(InversedProperty);
            set => SetValue(InversedProperty, value);
        }

        /// <summary>
        /// Defaults to false; the flag is forwarded as it is to the view model's Inversed.
        /// </summary>
        public static readonly DependencyProperty InversedProperty = DependencyProperty.Register(nameof(Inversed),
                                                                                                 typeof(bool),
                                                                                                 typeof(ProbeSet),
                                                                                                 new PropertyMetadata(false, OnInversedChanged));

        private static void OnInversedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ProbeSetViewModel)((ProbeSet)d).ProbeSetRootContainer.DataContext).Inversed = (bool)e.NewValue;
        }

        public Orientation Orientation
        {
            get => (Orientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }

        /// <summary>
        /// Defaults to Horizontal; its callback is the generically named PropertyChangedCallback
        /// below, which serves only Orientation.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(nameof(Orientation),
                                                                                                    typeof(Orientation),
                                                                                                    typeof(ProbeSet),
                                                                                                    new PropertyMetadata(Orientation.Horizontal, PropertyChangedCallback));

        private static void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ProbeSetViewModel)((ProbeSet)d).ProbeSetRootContainer.DataContext).Orientation = (Orientation)e.NewValue;
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// InitializeComponent loads the XAML that defines ProbeSetRootContainer, which all four
        /// callbacks dereference.
        /// </summary>
        public ProbeSet()
        {
            InitializeComponent();
        }

        #endregion Constructors
    }
}
