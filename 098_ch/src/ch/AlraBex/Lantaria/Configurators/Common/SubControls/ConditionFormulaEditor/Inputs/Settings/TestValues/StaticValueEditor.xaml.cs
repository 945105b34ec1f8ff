/*
 * Edits a static-data test value through a dependency property whose changes are passed to the
 * view model in RootContainer's DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.TestValues;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls.ConditionFormulaEditor.Inputs.Settings.TestValues;

public partial class StaticValueEditor : UserControl
{
    /// <summary>
    /// The default is null, so the callback first runs when a non-null value is assigned.
    /// </summary>
    public static readonly DependencyProperty StaticDataTestValueProperty = DependencyProperty.Register(
        nameof(StaticDataTestValue),
        typeof(StaticDataTestValue),
        typeof(StaticValueEditor),
        new PropertyMetadata(null, OnStaticDataTestValueChanged)
    );

    /// <summary>
    /// Null is forwarded too. The cast throws unless RootContainer's DataContext is a
    /// StaticValueEditorViewModel.
    /// </summary>
    private static void OnStaticDataTestValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((StaticValueEditorViewModel)(((StaticValueEditor)d).RootContainer.DataContext)).Model = (StaticDataTestValue)e.NewValue;
    }

    public StaticDataTestValue StaticDataTestValue
    {
        get => (StaticDataTestValue)GetValue(StaticDataTestValueProperty);
        set => SetValue(StaticDataTestValueProperty, value);
    }

    /// <inheritdoc />
    public StaticValueEditor()
    {
        InitializeComponent();
    }
}
