/*
 * Exposes the edited test value as a dependency property and forwards each new value to the
 * TestDataEditorViewModel held as RootContainer's DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.TestValues;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls.ConditionFormulaEditor.Inputs.Settings;

public partial class TestDataEditor
{
    public static readonly DependencyProperty TestValueProperty = DependencyProperty.Register("TestValue", typeof(ITestValue), typeof(TestDataEditor), new PropertyMetadata(null, TestValueChanged));

    public ITestValue TestValue
    {
        get => (ITestValue)GetValue(TestValueProperty);
        set => SetValue(TestValueProperty, value);
    }

    /// <summary>
    /// Null is passed on as well. The cast throws if RootContainer's DataContext is not a
    /// TestDataEditorViewModel.
    /// </summary>
    private static void TestValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((TestDataEditorViewModel)((TestDataEditor)d).RootContainer.DataContext).Model = (ITestValue)e.NewValue;
    }

    public TestDataEditor()
    {
        InitializeComponent();
    }
}
