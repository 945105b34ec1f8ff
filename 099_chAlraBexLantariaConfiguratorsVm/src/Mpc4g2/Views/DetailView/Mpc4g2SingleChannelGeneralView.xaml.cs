using System.Windows;
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView;

/// <summary>
///     View to display general layout for one monitoring channel of MPC4G2. 
/// </summary>
public partial class Mpc4g2SingleChannelGeneralView
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2SingleChannelGeneralView"/> class.
    /// </summary>
    public Mpc4g2SingleChannelGeneralView()
    {
        // Both property callbacks read RootContainer, which must be created here. Setting Channel
        // or IsNonEditable before this call has run would fail.
        InitializeComponent();
    }

    #endregion

    #region Dependency Properties

    /// <summary>
    /// Identifies the <see cref="Channel"/> 
    /// dependency property. 
    /// </summary>
    public static readonly DependencyProperty ChannelProperty =
        DependencyProperty.Register("Channel",
            typeof(ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2SingleChannel),
            typeof(Mpc4g2SingleChannelGeneralView),
            new PropertyMetadata
            (null, SelectedChannelChangedCallback));

    /// <summary>
    /// Gets or sets the Mpc4g2SingleChannel whose properties will
    /// be displayed. 
    /// </summary>
    public ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2SingleChannel Channel
    {
        get
        {
            return (ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2SingleChannel)
                GetValue(ChannelProperty);
        }
        set { SetValue(ChannelProperty, value); }
    }

    /// <summary>
    /// This method is invoked whenever the property 
    /// <see cref="ChannelProperty"/> changes either by directly setting it 
    /// or by editing the bound model.
    /// </summary>
    private static void SelectedChannelChangedCallback(
        DependencyObject d,
        DependencyPropertyChangedEventArgs e)
    {
        var me = (Mpc4g2SingleChannelGeneralView)d;
        // RootContainer's DataContext must already hold a Mpc4g2SingleChannelGeneralViewModel when
        // Channel changes. Any other type makes the cast throw, and null makes the next line
        // throw.
        var vm = (Mpc4g2SingleChannelGeneralViewModel)me.RootContainer.DataContext;

        // NewValue is null when Channel is cleared, so the view model must accept a null Model.
        vm.Model = (ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2SingleChannel)e.NewValue;
    }

    /// <summary>
    /// Identifies the <see cref="IsNonEditable"/> dependency
    /// property. 
    /// </summary>
    public static readonly DependencyProperty IsNonEditableProperty =
        DependencyProperty.Register("IsNonEditable",
            typeof(bool),
            typeof(Mpc4g2SingleChannelGeneralView),
            new PropertyMetadata(false, OnIsNonEditableChanged));

    /// <summary>
    /// Gets or sets whether the general view is non-editable.
    /// </summary>
    public bool IsNonEditable
    {
        get
        {
            return (bool)GetValue(IsNonEditableProperty);
        }
        set
        {
            SetValue(IsNonEditableProperty, value);
        }
    }

    /// <summary>
    /// This method is invoked whenever the property 
    /// <see cref="IsNonEditableProperty"/> changes whether setting
    /// or bound model change.
    /// </summary>
    private static void OnIsNonEditableChanged(DependencyObject dependencyObject,
        DependencyPropertyChangedEventArgs args)
    {
        var me = (Mpc4g2SingleChannelGeneralView)dependencyObject;
        // The same DataContext rule applies here as in the Channel callback.
        var vm = (Mpc4g2SingleChannelGeneralViewModel)me.RootContainer.DataContext;

        // WPF calls this only when the value actually changes. Because the default is false, the
        // view model is never told false unless the property was true before.
        vm.IsNonEditable = (bool)args.NewValue;
    }

    #endregion
}
