/*
 * Edits a boolean test value. A dependency property receives the value and passes it to the view
 * model in RootContainer's DataContext, which offers the two choices true and false.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.TestValues;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls.ConditionFormulaEditor.Inputs.Settings.TestValues;

/// <summary>
/// Логика взаимодействия для BooleanValueEditor.xaml
/// </summary>
public partial class BooleanValueEditor : UserControl
{
    public static readonly DependencyProperty BooleanTestValueProperty = DependencyProperty.Register(
        nameof(BooleanTestValue),
        typeof(BooleanTestValue),
        typeof(BooleanValueEditor),
        new PropertyMetadata(null, OnBooleanTestValueChanged)
    );

    /// <summary>
    /// Runs when the bound value changes. The cast fails unless RootContainer's DataContext is a
    /// BooleanValueEditorViewModel.
    /// </summary>
    private static void OnBooleanTestValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((BooleanValueEditorViewModel)(((BooleanValueEditor)d).RootContainer.DataContext)).Model = (BooleanTestValue)e.NewValue;
    }

    public BooleanTestValue BooleanTestValue
    {
        get => (BooleanTestValue)GetValue(BooleanTestValueProperty);
        set => SetValue(BooleanTestValueProperty, value);
    }

    /// <inheritdoc />
    public BooleanValueEditor()
    {
        InitializeComponent();
    }
}

/// <summary>
/// View model for the editor; Model holds the boolean test value pushed in by the control.
/// </summary>
public class BooleanValueEditorViewModel : LantariaViewModelWithDependencies<BooleanTestValue>
{
    public override BooleanTestValue Model
    {
        get => GetValue<BooleanTestValue>();
        set => SetValue(value);
    }

    /// <summary>
    /// Fixed list with true first, then false, created once per instance.
    /// </summary>
    public IEnumerable<bool> AvailableValues { get; } = [true, false];
}
