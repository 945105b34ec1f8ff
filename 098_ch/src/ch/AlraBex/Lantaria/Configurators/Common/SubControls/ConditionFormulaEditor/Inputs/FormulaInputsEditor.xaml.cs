/*
 * Hosts the formula-inputs editor as a WPF control whose three dependency properties act as the
 * bindable surface for a parent: the condition formula, the available settings types and the
 * configuration view. Each property has a change callback that reads RootContainer's DataContext,
 * casts it to FormulaInputsEditorViewModel and copies the new value onto the matching view-model
 * property. Values flow only from the control into the view model, and nothing here writes
 * view-model changes back. RootContainer must therefore carry a FormulaInputsEditorViewModel as
 * its DataContext before any of these properties changes.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.SettingsType;
using System.Windows;
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls.ConditionFormulaEditor.Inputs;

public partial class FormulaInputsEditor
{
    /// <summary>
    /// The registered name is taken from a lambda over the ConditionFormula property. The default
    /// is null, and WPF calls the callback only when the value actually changes, so setting null on
    /// a fresh control does nothing.
    /// </summary>
    public static readonly DependencyProperty ConditionFormulaProperty = DependencyProperty.Register(
        ExpressionAnalyser.SymbolicNameofMemberAccess((FormulaInputsEditor formulaInputsEditor) => formulaInputsEditor.ConditionFormula), typeof(ConditionFormula),
        typeof(FormulaInputsEditor), new PropertyMetadata(default(ConditionFormula), OnConditionFormulaChanged));

    public ConditionFormula ConditionFormula
    {
        get { return (ConditionFormula) GetValue(ConditionFormulaProperty); }
        set { SetValue(ConditionFormulaProperty, value); }
    }

    private static void OnConditionFormulaChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var vm = (FormulaInputsEditorViewModel) ((FormulaInputsEditor) d).RootContainer.DataContext;
        vm.Model = (ConditionFormula) e.NewValue;
    }

    public static readonly DependencyProperty SettingsTypesProperty = DependencyProperty.Register(
        ExpressionAnalyser.SymbolicNameofMemberAccess((FormulaInputsEditor formulaInputsEditor) => formulaInputsEditor.SettingsTypes), typeof(IEnumerable<FormulaInputSettingsType>), typeof(FormulaInputsEditor),
        new PropertyMetadata(default(IEnumerable<FormulaInputSettingsType>), OnSettingsTypesPropertyChanged));

    public IEnumerable<FormulaInputSettingsType> SettingsTypes
    {
        get { return (IEnumerable<FormulaInputSettingsType>) GetValue(SettingsTypesProperty); }
        set { SetValue(SettingsTypesProperty, value); }
    }

    private static void OnSettingsTypesPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var vm = (FormulaInputsEditorViewModel) ((FormulaInputsEditor) d).RootContainer.DataContext;
        vm.SettingsTypes = (IEnumerable<FormulaInputSettingsType>) e.NewValue;
    }

    public static readonly DependencyProperty ConfigurationViewProperty = DependencyProperty.Register(
        nameof(ConfigurationView), typeof(ConfigurationView), typeof(FormulaInputsEditor),
        new PropertyMetadata(default(ConfigurationView), OnConfigurationViewChanged));

    private static void OnConfigurationViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var vm = (FormulaInputsEditorViewModel) ((FormulaInputsEditor) d).RootContainer.DataContext;
        vm.ConfigurationView = (ConfigurationView) e.NewValue;
    }

    public ConfigurationView ConfigurationView
    {
        get => (ConfigurationView) GetValue(ConfigurationViewProperty);
        set => SetValue(ConfigurationViewProperty, value);
    }

    /// <summary>
    /// InitializeComponent builds the XAML tree, including RootContainer, which every change
    /// callback relies on.
    /// </summary>
    public FormulaInputsEditor()
    {
        InitializeComponent();
    }
}
