/*
 * Code-behind for a control that exposes InputChannel, IsNonEditable and Coupling as dependency
 * properties. It forwards each new value to the InputRangeViewModel held in RootContainer's
 * DataContext. That view model must already be the DataContext when any of these properties
 * changes, since the callbacks cast the DataContext to InputRangeViewModel and a different type
 * makes the cast throw.
 */
namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls
{
    using System.Windows;
    using System.Windows.Controls;

    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
    using ch.AlraBex.Lantaria.Common.Configuration.Sensors;

    /// <summary>
    /// Interaction logic for InputRange.xaml
    /// </summary>
    public partial class InputRange
    {
        public static readonly DependencyProperty InputChannelProperty =
            DependencyProperty.Register(nameof(InputChannel), typeof(IInputChannel), typeof(InputRange),
                new PropertyMetadata(default(IInputChannel), OnInputChannelChanged));

        public IInputChannel InputChannel
        {
            get => (IInputChannel)this.GetValue(InputChannelProperty);
            set => this.SetValue(InputChannelProperty, value);
        }

        /// <summary>
        /// WPF calls this only when the value actually changes, so the default null is never
        /// pushed. The view model's Model is first set when a non-null channel is assigned.
        /// </summary>
        private static void OnInputChannelChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var inputRange = (InputRange)dependencyObject;
            var viewModel = (InputRangeViewModel)inputRange.RootContainer.DataContext;
            viewModel.Model = (IInputChannel)dependencyPropertyChangedEventArgs.NewValue;
        }

        
        public static readonly DependencyProperty IsNonEditableProperty =
            DependencyProperty.Register(nameof(IsNonEditable), typeof(bool), typeof(InputRange),
                new PropertyMetadata(default(bool), OnIsNonEditableChanged));

        public bool IsNonEditable
        {
            get => (bool)this.GetValue(IsNonEditableProperty);
            set => this.SetValue(IsNonEditableProperty, value);
        }

        private static void OnIsNonEditableChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            var inputRange = (InputRange)dependencyObject;
            var viewModel = (InputRangeViewModel)inputRange.RootContainer.DataContext;
            viewModel.IsNonEditable = (bool)args.NewValue;
        }

        /// <summary>
        /// The default NotApplicable is not forwarded, because no change callback fires for a
        /// default value. The view model keeps its own value until a different coupling is set.
        /// </summary>
        public static readonly DependencyProperty CouplingProperty =
            DependencyProperty.Register(nameof(Coupling), typeof(SignalCoupling), typeof(InputRange),
                new PropertyMetadata(SignalCoupling.NotApplicable, OnCouplingChanged));

        public SignalCoupling Coupling
        {
            get => (SignalCoupling)this.GetValue(CouplingProperty);
            set => this.SetValue(CouplingProperty, value);
        }

        private static void OnCouplingChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            var inputRange = (InputRange)dependencyObject;
            var viewModel = (InputRangeViewModel)inputRange.RootContainer.DataContext;
            viewModel.Coupling = (SignalCoupling)args.NewValue;
        }

        public InputRange()
        {
            // Builds the element tree, including RootContainer, which every change callback reads.
            this.InitializeComponent();
        }
    }
}
