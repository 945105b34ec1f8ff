/*
 * Hosts the pendulum expansion editor and copies each of its dependency properties into the view
 * model found in RootContainer's DataContext. Every property has a change callback that casts the
 * sender to this control, casts that DataContext to
 * Mpc4g2ExpansionPendulumProcessingControlViewModel and writes args.NewValue onto the property of
 * the same name. Values move only from control to view model, and only on changes, so the
 * registered defaults of false and null never reach the view model.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    public partial class Mpc4g2ExpansionPendulumProcessingControl : UserControl
    {
        /// <summary>
        /// InitializeComponent runs first so that RootContainer and its DataContext are in place
        /// before any binding sets a property and fires a callback.
        /// </summary>
        public Mpc4g2ExpansionPendulumProcessingControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Default false; because WPF does not call the callback for a default value, the view
        /// model's own IsNonEditable stands until a different value is set.
        /// </summary>
        public static readonly DependencyProperty IsNonEditableProperty = DependencyProperty.Register(nameof(IsNonEditable),
            typeof(bool), typeof(Mpc4g2ExpansionPendulumProcessingControl), new PropertyMetadata(defaultValue: false, OnIsNonEditableChanged));

        public bool IsNonEditable
        {
            get { return (bool)GetValue(IsNonEditableProperty); }
            set { SetValue(IsNonEditableProperty, value); }
        }

        /// <summary>
        /// Copies the new flag to the view model. A DataContext of another type throws
        /// InvalidCastException here, and a null DataContext throws NullReferenceException on the
        /// assignment.
        /// </summary>
        private static void OnIsNonEditableChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            Mpc4g2ExpansionPendulumProcessingControl control = (Mpc4g2ExpansionPendulumProcessingControl)dependencyObject;
            Mpc4g2ExpansionPendulumProcessingControlViewModel viewModel = (Mpc4g2ExpansionPendulumProcessingControlViewModel)control.RootContainer.DataContext;
            viewModel.IsNonEditable = (bool)args.NewValue;
        }

        /// <summary>
        /// Typed to the pendulum section base type, so any section derived from it can be bound
        /// here.
        /// </summary>
        public static readonly DependencyProperty ProtectionSectionProperty = DependencyProperty.Register(nameof(ProtectionSection),
            typeof(Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase), typeof(Mpc4g2ExpansionPendulumProcessingControl), new PropertyMetadata(defaultValue: null, OnProtectionSectionChanged));

        public Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase ProtectionSection
        {

            get { return (Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase)GetValue(ProtectionSectionProperty); }
            set { SetValue(ProtectionSectionProperty, value); }
        }

        /// <summary>
        /// The value is written to the view model's ProtectionSection; setting null on the control
        /// clears it there too.
        /// </summary>
        private static void OnProtectionSectionChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            Mpc4g2ExpansionPendulumProcessingControl control = (Mpc4g2ExpansionPendulumProcessingControl)dependencyObject;
            Mpc4g2ExpansionPendulumProcessingControlViewModel viewModel = (Mpc4g2ExpansionPendulumProcessingControlViewModel)control.RootContainer.DataContext;
            viewModel.ProtectionSection = (Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase)args.NewValue;
        }

        /// <summary>
        /// Default null raises no callback, so the view model's range text is untouched until a
        /// caller sets one.
        /// </summary>
        public static readonly DependencyProperty ExpansionRangeTextProperty = DependencyProperty.Register(nameof(ExpansionRangeText),
            typeof(string), typeof(Mpc4g2ExpansionPendulumProcessingControl), new PropertyMetadata(defaultValue: null, OnExpansionRangeTextChanged));

        public string ExpansionRangeText
        {
            get { return (string)GetValue(ExpansionRangeTextProperty); }
            set { SetValue(ExpansionRangeTextProperty, value); }
        }

        /// <summary>
        /// Forwards the range text as given, null included, with no formatting in the control.
        /// </summary>
        private static void OnExpansionRangeTextChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            Mpc4g2ExpansionPendulumProcessingControl control = (Mpc4g2ExpansionPendulumProcessingControl)dependencyObject;
            Mpc4g2ExpansionPendulumProcessingControlViewModel viewModel = (Mpc4g2ExpansionPendulumProcessingControlViewModel)control.RootContainer.DataContext;
            viewModel.ExpansionRangeText = (string)args.NewValue;
        }

        /// <summary>
        /// Like the range text, it reaches the view model only once it differs from the previous
        /// value.
        /// </summary>
        public static readonly DependencyProperty ExpansionTextProperty = DependencyProperty.Register(nameof(ExpansionText),
            typeof(string), typeof(Mpc4g2ExpansionPendulumProcessingControl), new PropertyMetadata(defaultValue: null, OnExpansionTextChanged));

        public string ExpansionText
        {
            get { return (string)GetValue(ExpansionTextProperty); }
            set { SetValue(ExpansionTextProperty, value); }
        }

        /// <summary>
        /// Replaces the view model's ExpansionText with the new string on each change.
        /// </summary>
        private static void OnExpansionTextChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            Mpc4g2ExpansionPendulumProcessingControl control = (Mpc4g2ExpansionPendulumProcessingControl)dependencyObject;
            Mpc4g2ExpansionPendulumProcessingControlViewModel viewModel = (Mpc4g2ExpansionPendulumProcessingControlViewModel)control.RootContainer.DataContext;
            viewModel.ExpansionText = (string)args.NewValue;
        }

        public static readonly DependencyProperty ExpansionDescriptionProperty = DependencyProperty.Register(nameof(ExpansionDescription),
            typeof(string), typeof(Mpc4g2ExpansionPendulumProcessingControl), new PropertyMetadata(defaultValue: null, OnExpansionDescriptionChanged));

        public string ExpansionDescription
        {
            get { return (string)GetValue(ExpansionDescriptionProperty); }
            set { SetValue(ExpansionDescriptionProperty, value); }
        }

        /// <summary>
        /// Replaces the view model's ExpansionDescription; it relies on the same DataContext cast
        /// as every other callback here.
        /// </summary>
        private static void OnExpansionDescriptionChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            Mpc4g2ExpansionPendulumProcessingControl control = (Mpc4g2ExpansionPendulumProcessingControl)dependencyObject;
            Mpc4g2ExpansionPendulumProcessingControlViewModel viewModel = (Mpc4g2ExpansionPendulumProcessingControlViewModel)control.RootContainer.DataContext;
            viewModel.ExpansionDescription = (string)args.NewValue;
        }

        /// <summary>
        /// Default null raises no callback; the view model keeps its own mounting description until
        /// this is set.
        /// </summary>
        public static readonly DependencyProperty SensorMountingDescriptionProperty = DependencyProperty.Register(nameof(SensorMountingDescription),
            typeof(string), typeof(Mpc4g2ExpansionPendulumProcessingControl), new PropertyMetadata(defaultValue: null, OnSensorMountingDescriptionChanged));

        public string SensorMountingDescription
        {
            get { return (string)GetValue(SensorMountingDescriptionProperty); }
            set { SetValue(SensorMountingDescriptionProperty, value); }
        }

        /// <summary>
        /// Writes the new mounting description straight to the view model property of the same
        /// name.
        /// </summary>
        private static void OnSensorMountingDescriptionChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            Mpc4g2ExpansionPendulumProcessingControl control = (Mpc4g2ExpansionPendulumProcessingControl)dependencyObject;
            Mpc4g2ExpansionPendulumProcessingControlViewModel viewModel = (Mpc4g2ExpansionPendulumProcessingControlViewModel)control.RootContainer.DataContext;
            viewModel.SensorMountingDescription = (string)args.NewValue;
        }
    }
}
