/*
 * A WPF user control accepts one FormulaInput, the selectable FormulaInputSettingsType values and
 * a ConfigurationView as dependency properties. It pushes each new value into the
 * FormulaInputEditorViewModel found as RootContainer's DataContext. The FormulaInput becomes that
 * view model's Model, which drives its SettingsType and SettingsModel; the ConfigurationView only
 * decides whether SettingsModel is produced. All three callbacks rely on the DataContext already
 * being that view model type when a value changes.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.SettingsType;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls.ConditionFormulaEditor.Inputs;

/// <summary>
/// Interaction logic for FormulaInputEditor.xaml
/// </summary>
public partial class FormulaInputEditor : UserControl
{
  public FormulaInputEditor()
  {
    this.InitializeComponent();
  }

  /// <summary>
  /// The default is null and the callback fires only when the effective value changes, so binding a
  /// null FormulaInput first leaves the view model's Model untouched.
  /// </summary>
  public static readonly DependencyProperty FormulaInputProperty =
    DependencyProperty.Register(nameof(FormulaInput), typeof(FormulaInput), typeof(FormulaInputEditor), new PropertyMetadata(null, OnFormulaInputChanged));

  private static void OnFormulaInputChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
  {
    var owner = (FormulaInputEditor)d;
    var viewModel = (FormulaInputEditorViewModel)owner.RootContainer.DataContext;
    // The input is stored as Model rather than under its own name, and SettingsType and
    // SettingsModel both read it from there.
    viewModel.Model = (FormulaInput)e.NewValue;
  }

  public FormulaInput FormulaInput
  {
    get => (FormulaInput)GetValue(FormulaInputProperty);
    set => SetValue(FormulaInputProperty, value);
  }

  public static readonly DependencyProperty SettingsTypesProperty =
    DependencyProperty.Register(nameof(SettingsTypes), typeof(IEnumerable<FormulaInputSettingsType>), typeof(FormulaInputEditor), new PropertyMetadata(null, OnSettingsTypeChanged));

  private static void OnSettingsTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
  {
    var owner = (FormulaInputEditor)d;
    var viewModel = (FormulaInputEditorViewModel)owner.RootContainer.DataContext;
    viewModel.SettingsTypes = (IEnumerable<FormulaInputSettingsType>)e.NewValue;
  }

  public IEnumerable<FormulaInputSettingsType> SettingsTypes
  {
    get => (IEnumerable<FormulaInputSettingsType>)GetValue(SettingsTypesProperty);
    set => SetValue(SettingsTypesProperty, value);
  }

  public static readonly DependencyProperty ConfigurationViewProperty =
    DependencyProperty.Register(nameof(ConfigurationView), typeof(ConfigurationView), typeof(FormulaInputEditor), new PropertyMetadata(null, OnConfigurationViewChanged));

  private static void OnConfigurationViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
  {
    var owner = (FormulaInputEditor)d;
    var viewModel = (FormulaInputEditorViewModel)owner.RootContainer.DataContext;
    // SettingsModel stays null until this value is non-null, even when the input already has
    // settings.
    viewModel.ConfigurationView = (ConfigurationView)e.NewValue;
  }

  public ConfigurationView ConfigurationView
  {
    get => (ConfigurationView)GetValue(ConfigurationViewProperty);
    set => SetValue(ConfigurationViewProperty, value);
  }

}
