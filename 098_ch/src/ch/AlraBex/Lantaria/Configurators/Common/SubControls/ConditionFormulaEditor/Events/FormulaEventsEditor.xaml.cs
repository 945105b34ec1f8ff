/*
 * Exposes a bindable condition formula and copies each new value into the
 * FormulaEventsEditorViewModel held by RootContainer. The copy goes one way, from this property
 * into the view model.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls.ConditionFormulaEditor.Events;

/// <summary>
/// Interaction logic for FormulaEventsEditor.xaml
/// </summary>
public partial class FormulaEventsEditor : UserControl
{
    #region Fields

    public static readonly DependencyProperty ConditionFormulaProperty = DependencyProperty.Register(
        nameof(ConditionFormula), typeof(ConditionFormula), typeof(FormulaEventsEditor), new PropertyMetadata(default,
            OnConditionFormulaChanged));

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the ConditionFormula.
    /// </summary>
    public ConditionFormula ConditionFormula
    {
        get => (ConditionFormula)GetValue(ConditionFormulaProperty);
        set => SetValue(ConditionFormulaProperty, value);
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes the FormulaEventsEditor.
    /// </summary>
    public FormulaEventsEditor()
    {
        InitializeComponent();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Runs only when the formula actually changes, starting from the null default. It needs
    /// RootContainer's DataContext to be a FormulaEventsEditorViewModel; otherwise the cast or the
    /// assignment throws.
    /// </summary>
    private static void OnConditionFormulaChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((FormulaEventsEditorViewModel)((FormulaEventsEditor)d).RootContainer.DataContext)
            .ConditionFormula = (ConditionFormula)e.NewValue;
    }

    #endregion
}
