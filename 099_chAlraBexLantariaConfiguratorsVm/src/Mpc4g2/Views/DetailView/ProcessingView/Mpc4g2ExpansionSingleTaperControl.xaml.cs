namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    ///     Interaction logic for Mpc4g2ExpansionSingleTaperControl.xaml
    /// </summary>
    public partial class Mpc4g2ExpansionSingleTaperControl
    {
        /// <summary>
        ///     Makes it possible to show the processing block control as read only if e.g.
        ///     the channel setting is not allowed.
        /// </summary>
        public static readonly DependencyProperty IsNonEditableProperty =
            DependencyProperty.Register(nameof(IsNonEditable), typeof(bool), typeof(Mpc4g2ExpansionSingleTaperControl),
                new PropertyMetadata(false, OnIsNonEditableChanged));

        /// <summary>
        ///     See <see cref="ProtectionSectionProperty" />.
        /// </summary>
        public static readonly DependencyProperty ProtectionSectionProperty =
            DependencyProperty.Register(nameof(ProtectionSection),
                typeof(Configuration.Mpc4g2.Mpc4g2ExpansionSingleTaperProcessingBlockProtectionSection),
                typeof(Mpc4g2ExpansionSingleTaperControl),
                new PropertyMetadata(null, OnProtectionSectionChanged));

        /// <summary>
        ///     See <see cref="ExpansionDescriptionProperty" />.
        /// </summary>
        public static readonly DependencyProperty ExpansionDescriptionProperty =
            DependencyProperty.Register(nameof(ExpansionDescription),
                typeof(string),
                typeof(Mpc4g2ExpansionSingleTaperControl),
                new PropertyMetadata(null, OnExpansionDescriptionChanged));

        /// <summary>
        ///     See <see cref="SensorMountingDescriptionProperty" />.
        /// </summary>
        public static readonly DependencyProperty SensorMountingDescriptionProperty =
            DependencyProperty.Register(nameof(SensorMountingDescription),
                typeof(string),
                typeof(Mpc4g2ExpansionSingleTaperControl),
                new PropertyMetadata(null, OnSensorMountingDescriptionChanged));

        /// <summary>
        ///     See <see cref="ExpansionTextProperty" />.
        /// </summary>
        public static readonly DependencyProperty ExpansionTextProperty =
            DependencyProperty.Register(nameof(ExpansionText),
                typeof(string),
                typeof(Mpc4g2ExpansionSingleTaperControl),
                new PropertyMetadata(null, OnExpansionTextChanged));

        /// <summary>
        ///     Channel configuration.
        /// </summary>
        public static readonly DependencyProperty ChannelProperty =
            DependencyProperty.Register(nameof(Channel),
                typeof(Configuration.Mpc4g2.Mpc4g2DualChannel),
                typeof(Mpc4g2ExpansionSingleTaperControl),
                new PropertyMetadata(null, OnChannelChanged));

        /// <summary>
        ///     Initializes a new instance of the <see cref="Mpc4g2ExpansionSingleTaperControl" /> class.
        /// </summary>
        public Mpc4g2ExpansionSingleTaperControl()
        {
            // InitializeComponent must run first. It creates RootContainer and, through the XAML,
            // the private view model that is set as that panel's data context. Every change
            // callback below casts RootContainer.DataContext to that view model. This lets the
            // control's own DataContext inherit from the parent while the properties are forwarded
            // by hand.
            InitializeComponent();
        }

        /// <summary>
        ///     Gets or sets a value indicating whether this instance is non-editable.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is non editable; otherwise, <c>false</c>.
        /// </value>
        public bool IsNonEditable
        {
            get => (bool)GetValue(IsNonEditableProperty);
            set => SetValue(IsNonEditableProperty, value);
        }

        /// <summary>
        /// Change callbacks run only when the value differs from the previous one. With the default
        /// false, the view model is not written until the property first becomes true. If
        /// RootContainer's data context is replaced with another type, the cast throws.
        /// </summary>
        private static void OnIsNonEditableChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs args)
        {
            ((Mpc4g2ExpansionSingleTaperControlViewModel)((Mpc4g2ExpansionSingleTaperControl)dependencyObject).RootContainer.DataContext).IsNonEditable =
                (bool)args.NewValue;
        }

        /// <summary>
        ///     Gets or sets the protection section.
        /// </summary>
        /// <value>
        ///     The protection section.
        /// </value>
        public Configuration.Mpc4g2.Mpc4g2ExpansionSingleTaperProcessingBlockProtectionSection ProtectionSection
        {
            get => (Configuration.Mpc4g2.Mpc4g2ExpansionSingleTaperProcessingBlockProtectionSection)GetValue(ProtectionSectionProperty);
            set => SetValue(ProtectionSectionProperty, value);
        }

        /// <summary>
        /// Forwards to ProcessingBlockProtectionSection, not to Model. The view model hands this
        /// section to the initial gap calculator dialog. A null value passes through, because
        /// casting a null reference succeeds.
        /// </summary>
        private static void OnProtectionSectionChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs args)
        {
            ((Mpc4g2ExpansionSingleTaperControlViewModel)((Mpc4g2ExpansionSingleTaperControl)dependencyObject).RootContainer.DataContext).
                    ProcessingBlockProtectionSection =
                (Configuration.Mpc4g2.Mpc4g2ExpansionSingleTaperProcessingBlockProtectionSection)args.NewValue;
        }

        /// <summary>
        /// Gets or sets the expansion description.
        /// </summary>
        /// <value>
        /// The expansion description.
        /// </value>
        public string ExpansionDescription
        {
            get => (string) GetValue(ExpansionDescriptionProperty);
            set => SetValue(ExpansionDescriptionProperty, value);
        }

        /// <summary>
        /// Forwarded as is, so a null or empty string reaches the view model unchanged. The default
        /// null never triggers this callback.
        /// </summary>
        private static void OnExpansionDescriptionChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs args)
        {
            ((Mpc4g2ExpansionSingleTaperControlViewModel)((Mpc4g2ExpansionSingleTaperControl)dependencyObject)
                        .RootContainer.DataContext).ExpansionDescription =
                (string)args.NewValue;
        }

        /// <summary>
        /// Gets or sets the sensor mounting description.
        /// </summary>
        /// <value>
        /// The sensor mounting description.
        /// </value>
        public string SensorMountingDescription
        {
            get => (string)GetValue(SensorMountingDescriptionProperty);
            set => SetValue(SensorMountingDescriptionProperty, value);
        }

        /// <summary>
        /// Same forwarding as the expansion description. The view model keeps its own value until
        /// this property is first set to something other than null.
        /// </summary>
        private static void OnSensorMountingDescriptionChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs args)
        {
            ((Mpc4g2ExpansionSingleTaperControlViewModel)((Mpc4g2ExpansionSingleTaperControl)dependencyObject)
                .RootContainer.DataContext).SensorMountingDescription =
                (string)args.NewValue;
        }

        /// <summary>
        /// Gets or sets the expansion text.
        /// </summary>
        /// <value>
        /// The expansion text.
        /// </value>
        public string ExpansionText
        {
            get => (string)GetValue(ExpansionTextProperty);
            set => SetValue(ExpansionTextProperty, value);
        }

        /// <summary>
        /// Same forwarding as the other texts. ExpansionText and ExpansionDescription are separate
        /// properties on the view model, and neither is derived from the other.
        /// </summary>
        private static void OnExpansionTextChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs args)
        {
            ((Mpc4g2ExpansionSingleTaperControlViewModel)((Mpc4g2ExpansionSingleTaperControl)dependencyObject)
                .RootContainer.DataContext).ExpansionText =
                (string)args.NewValue;
        }

        /// <summary>
        ///     Gets or sets the channel settings.
        /// </summary>
        /// <value>
        ///     The channel settings.
        /// </value>
        public Configuration.Mpc4g2.Mpc4g2DualChannel Channel
        {
            get => (Configuration.Mpc4g2.Mpc4g2DualChannel)GetValue(ChannelProperty);
            set => SetValue(ChannelProperty, value);
        }

        /// <summary>
        /// The channel becomes the view model's Model, from which SingleChannelSlots is recomputed.
        /// A null channel yields an empty slot list. Setting the same instance again does not rerun
        /// this callback.
        /// </summary>
        private static void OnChannelChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            ((Mpc4g2ExpansionSingleTaperControlViewModel)((Mpc4g2ExpansionSingleTaperControl)dependencyObject).RootContainer.DataContext).Model = (Configuration.Mpc4g2.Mpc4g2DualChannel)args.NewValue;
        }
    }
}
