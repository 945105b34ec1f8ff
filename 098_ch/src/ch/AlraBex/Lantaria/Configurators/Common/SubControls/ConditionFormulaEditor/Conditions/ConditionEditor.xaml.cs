/*
 * Exposes a condition and a list of formula inputs as dependency properties that a parent view can
 * bind. Each new value is copied into the ConditionEditorViewModel held as the DataContext of
 * RootContainer. The copy goes one way only: edits made in the view model are not written back to
 * these properties by this code.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using Condition = ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Condition;
using ch.AlraBex.Lantaria.Wpf.Extensions;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls.ConditionFormulaEditor.Conditions;

/// <summary>
/// Interaction logic for ConditionEditor.xaml
/// </summary>
public partial class ConditionEditor : UserControl
{
    #region Fields

    /// <summary>
    /// The default is null, so the callback runs the first time a non-null condition arrives and
    /// again on each later change to a different value.
    /// </summary>
    public static readonly DependencyProperty ConditionProperty = DependencyProperty.Register(nameof(Condition),
        typeof(Condition), typeof(ConditionEditor), new PropertyMetadata(default,
            OnConditionChanged));

    public static readonly DependencyProperty InputsProperty = DependencyProperty.Register(nameof(Inputs),
        typeof(LantariaObservableCollection<FormulaInput>), typeof(ConditionEditor), new PropertyMetadata(default,
            OnInputsChanged));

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

    /// <summary>
    /// Gets or sets the available inputs.
    /// </summary>
    public LantariaObservableCollection<FormulaInput> Inputs
    {
        get => (LantariaObservableCollection<FormulaInput>)GetValue(InputsProperty);
        set => SetValue(InputsProperty, value);
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes the ConditionEditor.
    /// </summary>
    public ConditionEditor()
    {
        InitializeComponent();
    }

    #endregion

    #region Methods

    /// <summary>
    /// RootContainer's DataContext must already be a ConditionEditorViewModel when the value
    /// changes. Any other type makes the cast throw, and a null DataContext makes the assignment
    /// throw.
    /// </summary>
    private static void OnConditionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((ConditionEditorViewModel)((ConditionEditor)d).RootContainer.DataContext).Condition =
            (Condition)e.NewValue;
    }

    private static void OnInputsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((ConditionEditorViewModel)((ConditionEditor)d).RootContainer.DataContext).Inputs =
            (LantariaObservableCollection<FormulaInput>)e.NewValue;
    }

    #endregion
}
