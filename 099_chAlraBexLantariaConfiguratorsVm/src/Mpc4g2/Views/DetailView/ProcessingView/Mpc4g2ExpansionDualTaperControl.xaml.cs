/*
 * Hosts the dual taper editor and forwards its dependency properties one way into the view model
 * held as RootContainer's DataContext. Each property is registered with a change callback; when a
 * binding or caller sets a new value, the callback casts the sender back to this control, casts
 * RootContainer.DataContext to Mpc4g2ExpansionDualTaperControlViewModel and copies the value onto
 * the matching view-model property, with Channel going to Model. Nothing flows back, so edits made
 * in the view model leave these properties unchanged.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    public partial class Mpc4g2ExpansionDualTaperControl : UserControl
    {
        /// <summary>
        /// InitializeComponent has to run before any property is set, because every change callback
        /// reads RootContainer and its DataContext.
        /// </summary>
        public Mpc4g2ExpansionDualTaperControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Defaults to false; WPF does not raise the callback for the default value, so the view
        /// model keeps its own IsNonEditable until some other value is set on the control.
        /// </summary>
        public static readonly DependencyProperty IsNonEditableProperty = DependencyProperty.Register(nameof(IsNonEditable),
            typeof(bool), typeof(Mpc4g2ExpansionDualTaperControl), new PropertyMetadata(defaultValue: false, OnIsNonEditableChanged));

        public bool IsNonEditable
        {
            get { return (bool)GetValue(IsNonEditableProperty); }
            set { SetValue(IsNonEditableProperty, value); }
        }

        /// <summary>
        /// Runs only when the effective value changes, for example from false to true. If
        /// DataContext is another type the cast throws InvalidCastException; if it is null, the
        /// assignment throws NullReferenceException.
        /// </summary>
        private static void OnIsNonEditableChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            Mpc4g2ExpansionDualTaperControl control = (Mpc4g2ExpansionDualTaperControl)dependencyObject;
            Mpc4g2ExpansionDualTaperControlViewModel viewModel = (Mpc4g2ExpansionDualTaperControlViewModel)control.RootContainer.DataContext;
            viewModel.IsNonEditable = (bool)args.NewValue;
        }

        /// <summary>
        /// Typed to the dual taper section, so setting a section of any other type on this property
        /// fails in WPF's type check.
        /// </summary>
        public static readonly DependencyProperty ProtectionSectionProperty = DependencyProperty.Register(nameof(ProtectionSection),
            typeof(Mpc4g2ExpansionDualTaperProcessingBlockProtectionSection), typeof(Mpc4g2ExpansionDualTaperControl), new PropertyMetadata(defaultValue: null, OnProtectionSectionChanged));

        public Mpc4g2ExpansionDualTaperProcessingBlockProtectionSection ProtectionSection
        {

            get { return (Mpc4g2ExpansionDualTaperProcessingBlockProtectionSection)GetValue(ProtectionSectionProperty); }
            set { SetValue(ProtectionSectionProperty, value); }
        }

        /// <summary>
        /// Setting the property back to null forwards null, so the view model's section is cleared
        /// as well rather than keeping the previous one.
        /// </summary>
        private static void OnProtectionSectionChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            Mpc4g2ExpansionDualTaperControl control = (Mpc4g2ExpansionDualTaperControl)dependencyObject;
            Mpc4g2ExpansionDualTaperControlViewModel viewModel = (Mpc4g2ExpansionDualTaperControlViewModel)control.RootContainer.DataContext;
            viewModel.ProcessingBlockProtectionSection = (Mpc4g2ExpansionDualTaperProcessingBlockProtectionSection)args.NewValue;
        }

        /// <summary>
        /// Default null raises no callback, so the view model's ExpansionText stays as it was until
        /// a caller supplies a string.
        /// </summary>
        public static readonly DependencyProperty ExpansionTextProperty = DependencyProperty.Register(nameof(ExpansionText),
            typeof(string), typeof(Mpc4g2ExpansionDualTaperControl), new PropertyMetadata(defaultValue: null, OnExpansionTextChanged));

        public string ExpansionText
        {
            get { return (string)GetValue(ExpansionTextProperty); }
            set { SetValue(ExpansionTextProperty, value); }
        }

        /// <summary>
        /// The string goes through unchanged, null included; the control does no formatting of its
        /// own.
        /// </summary>
        private static void OnExpansionTextChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            Mpc4g2ExpansionDualTaperControl control = (Mpc4g2ExpansionDualTaperControl)dependencyObject;
            Mpc4g2ExpansionDualTaperControlViewModel viewModel = (Mpc4g2ExpansionDualTaperControlViewModel)control.RootContainer.DataContext;
            viewModel.ExpansionText = (string)args.NewValue;
        }

        public static readonly DependencyProperty ExpansionDescriptionProperty = DependencyProperty.Register(nameof(ExpansionDescription),
            typeof(string), typeof(Mpc4g2ExpansionDualTaperControl), new PropertyMetadata(defaultValue: null, OnExpansionDescriptionChanged));

        public string ExpansionDescription
        {
            get { return (string)GetValue(ExpansionDescriptionProperty); }
            set { SetValue(ExpansionDescriptionProperty, value); }
        }

        /// <summary>
        /// Follows the same forwarding pattern: the new description replaces the view model's value
        /// on each change.
        /// </summary>
        private static void OnExpansionDescriptionChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            Mpc4g2ExpansionDualTaperControl control = (Mpc4g2ExpansionDualTaperControl)dependencyObject;
            Mpc4g2ExpansionDualTaperControlViewModel viewModel = (Mpc4g2ExpansionDualTaperControlViewModel)control.RootContainer.DataContext;
            viewModel.ExpansionDescription = (string)args.NewValue;
        }

        public static readonly DependencyProperty SensorMountingDescriptionProperty = DependencyProperty.Register(nameof(SensorMountingDescription),
            typeof(string), typeof(Mpc4g2ExpansionDualTaperControl), new PropertyMetadata(defaultValue: null, OnSensorMountingDescriptionChanged));

        public string SensorMountingDescription
        {
            get { return (string)GetValue(SensorMountingDescriptionProperty); }
            set { SetValue(SensorMountingDescriptionProperty, value); }
        }

        /// <summary>
        /// Forwards the new mounting description to the view model; like the others it depends on
        /// DataContext already being the dual taper view model.
        /// </summary>
        private static void OnSensorMountingDescriptionChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            Mpc4g2ExpansionDualTaperControl control = (Mpc4g2ExpansionDualTaperControl)dependencyObject;
            Mpc4g2ExpansionDualTaperControlViewModel viewModel = (Mpc4g2ExpansionDualTaperControlViewModel)control.RootContainer.DataContext;
            viewModel.SensorMountingDescription = (string)args.NewValue;
        }

        /// <summary>
        /// Channel is the one property whose view-model counterpart has a different name: it is
        /// copied to the view model's Model.
        /// </summary>
        public static readonly DependencyProperty ChannelProperty = DependencyProperty.Register(nameof(Channel),
            typeof(Mpc4g2DualChannel), typeof(Mpc4g2ExpansionDualTaperControl), new PropertyMetadata(defaultValue: null, OnChannelChanged));

        public Mpc4g2DualChannel Channel
        {
            get { return (Mpc4g2DualChannel)GetValue(ChannelProperty); }
            set { SetValue(ChannelProperty, value); }
        }

        /// <summary>
        /// Assigning Model also changes what the view model's SingleChannelSlots returns, because
        /// that sequence is computed from Model.
        /// </summary>
        private static void OnChannelChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            Mpc4g2ExpansionDualTaperControl control = (Mpc4g2ExpansionDualTaperControl)dependencyObject;
            Mpc4g2ExpansionDualTaperControlViewModel viewModel = (Mpc4g2ExpansionDualTaperControlViewModel)control.RootContainer.DataContext;
            viewModel.Model = (Mpc4g2DualChannel)args.NewValue;
        }
    }
}
