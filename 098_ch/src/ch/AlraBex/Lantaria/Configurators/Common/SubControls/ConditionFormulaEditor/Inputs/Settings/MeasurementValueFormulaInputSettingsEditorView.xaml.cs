/*
 * Code-behind for the view that edits measurement-value formula input settings; it only loads the
 * control's XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls.ConditionFormulaEditor.Inputs.Settings;

/// <summary>
///     Логика взаимодействия для MeasurementValueFormulaInputSettingsEditorView.xaml
/// </summary>
public partial class MeasurementValueFormulaInputSettingsEditorView : UserControl
{
    /// <inheritdoc />
    public MeasurementValueFormulaInputSettingsEditorView()
    {
        InitializeComponent();
    }
}
