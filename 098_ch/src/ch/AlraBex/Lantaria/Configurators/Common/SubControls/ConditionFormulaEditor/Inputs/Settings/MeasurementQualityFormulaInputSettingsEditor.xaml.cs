/*
 * Code-behind for the measurement-quality input settings view; its constructor only loads the XAML
 * component.
 */
using System.Windows;
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls.ConditionFormulaEditor.Inputs.Settings;

public partial class MeasurementQualityFormulaInputSettingsEditorView
{
    public MeasurementQualityFormulaInputSettingsEditorView()
    {
        InitializeComponent();
    }
}
