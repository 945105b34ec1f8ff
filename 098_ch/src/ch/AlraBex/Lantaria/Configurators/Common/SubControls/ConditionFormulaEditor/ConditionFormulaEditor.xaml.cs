/*
 * A WPF user control exposes three bindable dependency properties: a ConditionFormula, the
 * available FormulaInputSettingsType values and a ConfigurationView. It forwards each new value to
 * the ConditionFormulaEditorViewModel held as the DataContext of RootContainer. Nothing is stored
 * or computed here. The dependency properties are the binding surface for the parent view, and the
 * view model is where the inner elements read the values. Each change callback needs that
 * DataContext to already be of that view model type when the value changes; otherwise the cast in
 * the callback fails.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.SettingsType;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls.ConditionFormulaEditor;

/// <summary>
/// Interaction logic for ConditionFormulaEditor.xaml
/// </summary>
public partial class ConditionFormulaEditor : UserControl
{
  public ConditionFormulaEditor()
  {
    this.InitializeComponent();
  }

  /// <summary>
  /// The default is null and the callback runs only when the effective value changes, so the view
  /// model's ConditionFormula is never written until a non-null value is bound.
  /// </summary>
  public static readonly DependencyProperty ConditionFormulaProperty =
    DependencyProperty.Register(nameof(ConditionFormula), typeof(ConditionFormula), typeof(ConditionFormulaEditor), new PropertyMetadata(null, OnConditionFormulaChanged));

  private static void OnConditionFormulaChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
  {
    var owner = (ConditionFormulaEditor)d;
    // This is a hard cast. A DataContext of another type throws InvalidCastException, and a null
    // DataContext makes the next line throw.
    var viewModel = (ConditionFormulaEditorViewModel)owner.RootContainer.DataContext;
    viewModel.ConditionFormula = (ConditionFormula)e.NewValue;
  }
  
  public ConditionFormula ConditionFormula
  {
    get => (ConditionFormula)GetValue(ConditionFormulaProperty);
    set => SetValue(ConditionFormulaProperty, value);
  }

  public static readonly DependencyProperty SettingsTypesProperty =
    DependencyProperty.Register(nameof(SettingsTypes), typeof(IEnumerable<FormulaInputSettingsType>), typeof(ConditionFormulaEditor), new PropertyMetadata(null, OnSettingsTypePropertyChanged));

  private static void OnSettingsTypePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
  {
    var owner = (ConditionFormulaEditor)d;
    var viewModel = (ConditionFormulaEditorViewModel)owner.RootContainer.DataContext;
    viewModel.SettingsTypes = (IEnumerable<FormulaInputSettingsType>)e.NewValue;
  }

  public IEnumerable<FormulaInputSettingsType> SettingsTypes
  {
    get => (IEnumerable<FormulaInputSettingsType>)GetValue(SettingsTypesProperty);
    set => SetValue(SettingsTypesProperty, value);
  }

  public static readonly DependencyProperty ConfigurationViewProperty =
    DependencyProperty.Register(nameof(ConfigurationView), typeof(ConfigurationView), typeof(ConditionFormulaEditor), new PropertyMetadata(null, OnConfigurationViewChanged));

  private static void OnConfigurationViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
  {
    var owner = (ConditionFormulaEditor)d;
    var viewModel = (ConditionFormulaEditorViewModel)owner.RootContainer.DataContext;
    viewModel.ConfigurationView = (ConfigurationView)e.NewValue;
  }

  public ConfigurationView ConfigurationView
  {
    get => (ConfigurationView)GetValue(ConfigurationViewProperty);
    set => SetValue(ConfigurationViewProperty, value);
  }
}
