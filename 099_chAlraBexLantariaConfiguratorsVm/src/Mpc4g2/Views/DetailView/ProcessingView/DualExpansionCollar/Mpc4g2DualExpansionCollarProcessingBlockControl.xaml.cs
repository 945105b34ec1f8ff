namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView.DualExpansionCollar
{
    using System.Windows;
    using System.Windows.Controls;
    using Configuration.Mpc4g2;

    /// <summary>
    ///     Interaction logic for Mpc4g2DualExpansionCollarProcessingBlockControl.xaml
    /// </summary>
    public partial class Mpc4g2DualExpansionCollarProcessingBlockControl
    {
        /// <summary>
        ///     Makes it possible to show the processing block control as read only if e.g.
        ///     the channel setting is not allowed.
        /// </summary>
        public static readonly DependencyProperty IsNonEditableProperty =
            DependencyProperty.Register(nameof(IsNonEditable), typeof(bool), typeof(Mpc4g2DualExpansionCollarProcessingBlockControl),
                new PropertyMetadata(false, OnIsNonEditableChanged));

        /// <summary>
        ///     See <see cref="ProtectionSectionProperty" />.
        /// </summary>
        public static readonly DependencyProperty ProtectionSectionProperty =
            DependencyProperty.Register(nameof(ProtectionSection),
                typeof(Mpc4g2DualExpansionCollarProcessingBlockProtectionSectionBase),
                typeof(Mpc4g2DualExpansionCollarProcessingBlockControl),
                new PropertyMetadata(null, OnProtectionSectionChanged));

        /// <summary>
        /// See <see cref="ExpansionDescriptionProperty"/>.
        /// </summary>
        public static readonly DependencyProperty ExpansionDescriptionProperty =
            DependencyProperty.Register(nameof(ExpansionDescription),
                typeof(string),
                typeof(Mpc4g2DualExpansionCollarProcessingBlockControl),
                new PropertyMetadata(null, OnExpansionDescriptionChanged));

        /// <summary>
        ///     See <see cref="SensorMountingDescriptionProperty" />.
        /// </summary>
        public static readonly DependencyProperty SensorMountingDescriptionProperty =
            DependencyProperty.Register(nameof(SensorMountingDescription),
                typeof(string),
                typeof(Mpc4g2DualExpansionCollarProcessingBlockControl),
                new PropertyMetadata(null, OnSensorMountingDescriptionChanged));

        /// <summary>
        /// See <see cref="ExpansionTextProperty"/>.
        /// </summary>
        public static readonly DependencyProperty ExpansionTextProperty =
            DependencyProperty.Register(nameof(ExpansionText),
                typeof(string),
                typeof(Mpc4g2DualExpansionCollarProcessingBlockControl),
                new PropertyMetadata(null, OnExpansionTextChanged));

        /// <summary>
        ///     Initializes a new instance of the <see cref="Mpc4g2DualExpansionCollarProcessingBlockControl" /> class.
        /// </summary>
        public Mpc4g2DualExpansionCollarProcessingBlockControl()
        {
            // InitializeComponent must run first. It creates RootContainer and, through the XAML,
            // the private view model used as that panel's data context. The change callbacks cast
            // that data context to the view model, while the control's own DataContext still
            // inherits from the parent.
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
        /// Runs only when the value changes, so the default false is never pushed. The view model
        /// keeps its own value until IsNonEditable first becomes true. A data context of another
        /// type makes the cast throw.
        /// </summary>
        private static void OnIsNonEditableChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs args)
        {
            ((Mpc4g2DualExpansionCollarProcessingBlockControlViewModel)((Mpc4g2DualExpansionCollarProcessingBlockControl)dependencyObject).RootContainer.DataContext).IsNonEditable =
                (bool)args.NewValue;
        }
        
        /// <summary>
        ///     Gets or sets the protection section.
        /// </summary>
        /// <value>
        ///     The protection section.
        /// </value>
        public Mpc4g2DualExpansionCollarProcessingBlockProtectionSectionBase ProtectionSection
        {
            get => (Mpc4g2DualExpansionCollarProcessingBlockProtectionSectionBase)GetValue(ProtectionSectionProperty);
            set => SetValue(ProtectionSectionProperty, value);
        }

        /// <summary>
        /// Unlike the single taper control, this control makes the protection section the view
        /// model's Model rather than a separate property. The declared type is the section base
        /// class, so any derived section is accepted. Null passes through the cast.
        /// </summary>
        private static void OnProtectionSectionChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs args)
        {
            ((Mpc4g2DualExpansionCollarProcessingBlockControlViewModel)((Mpc4g2DualExpansionCollarProcessingBlockControl)dependencyObject).RootContainer.DataContext).Model =
                (Mpc4g2DualExpansionCollarProcessingBlockProtectionSectionBase)args.NewValue;
        }

        /// <summary>
        ///  Gets or sets the expansion description.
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
        /// Forwarded unchanged, including null or empty strings. The default null never triggers
        /// this callback.
        /// </summary>
        private static void OnExpansionDescriptionChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs args)
        {
            ((Mpc4g2DualExpansionCollarProcessingBlockControlViewModel)((Mpc4g2DualExpansionCollarProcessingBlockControl)dependencyObject)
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
        /// Same forwarding as the expansion description. Nothing happens until a value other than
        /// null is set.
        /// </summary>
        private static void OnSensorMountingDescriptionChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs args)
        {
            ((Mpc4g2DualExpansionCollarProcessingBlockControlViewModel)((Mpc4g2DualExpansionCollarProcessingBlockControl)dependencyObject)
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
        /// Same forwarding as the other two texts. This control has no Channel property, so only
        /// the section, the three texts and IsNonEditable reach the view model.
        /// </summary>
        private static void OnExpansionTextChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs args)
        {
            ((Mpc4g2DualExpansionCollarProcessingBlockControlViewModel)((Mpc4g2DualExpansionCollarProcessingBlockControl)dependencyObject)
                .RootContainer.DataContext).ExpansionText =
                (string)args.NewValue;
        }
    }
}
