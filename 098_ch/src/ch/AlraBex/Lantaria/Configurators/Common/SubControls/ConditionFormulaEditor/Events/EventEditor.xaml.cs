/*
 * Exposes a bindable condition and passes each new value to the EventEditorViewModel that serves
 * as RootContainer's DataContext. The control stores nothing else.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using Condition = ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Condition;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls.ConditionFormulaEditor.Events;

/// <summary>
/// Interaction logic for EventEditor.xaml
/// </summary>
public partial class EventEditor : UserControl
{
    #region Fields

    public static readonly DependencyProperty ConditionProperty = DependencyProperty.Register(nameof(Condition),
        typeof(Condition), typeof(EventEditor), new PropertyMetadata(default,
            OnConditionChanged));

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the condition.
    /// </summary>
    public Condition Condition
    {
        get => (Condition)GetValue(ConditionProperty);
        set => SetValue(ConditionProperty, value);
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes the EventEditor.
    /// </summary>
    public EventEditor()
    {
        InitializeComponent();
    }

    #endregion

    #region Methods

    /// <summary>
    /// The view model must already be set as RootContainer's DataContext. If it is missing or of
    /// another type, this callback throws instead of passing the condition on.
    /// </summary>
    private static void OnConditionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((EventEditorViewModel)((EventEditor)d).RootContainer.DataContext).Condition =
            (Condition)e.NewValue;
    }

    #endregion
}
