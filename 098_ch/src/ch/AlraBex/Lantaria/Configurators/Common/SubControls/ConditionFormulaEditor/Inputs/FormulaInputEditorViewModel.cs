/*
 * View model behind FormulaInputEditor that exposes the settings type of one FormulaInput and a
 * view model for its settings object. Setting SettingsType replaces the input's Settings with a
 * freshly built instance inside an undo/redo transaction. SettingsModel asks the view model
 * register service for a details-view model of whatever Settings is current. Both services are
 * resolved once from the Prism service provider in the parameterless constructor.
 */
using System.Collections.Generic;

using JetBrains.Annotations;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.SettingsType;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.UndoRedo;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ViewModelRegister;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls.ConditionFormulaEditor.Inputs;

public class FormulaInputEditorViewModel : LantariaViewModelWithDependencies<FormulaInput>
{
  // List of settings types applicable for this formula input
  public IEnumerable<FormulaInputSettingsType> SettingsTypes
  {
    get => GetValue<IEnumerable<FormulaInputSettingsType>>();
    set => SetValue(value);
  }
  
  // Type of this formula input's settings
  [DependsOnProperty(nameof(Model))]
  [DependsOnModelProperty(nameof(Model.Settings))]
  [CanBeNull]
  public FormulaInputSettingsType SettingsType
  {
    // This is null only when Model is null; when a Model is present, its Settings is dereferenced
    // directly.
    get => Model?.Settings.InputSettingsType;
    set => UpdateModelSettingsType(value);
  }

  public override FormulaInput Model
  {
    get => GetValue<FormulaInput>();
    set => SetValue(value);
  }

  public ConfigurationView ConfigurationView
  {
    get => GetValue<ConfigurationView>();
    set => SetValue(value);
  }

  // Settings view model
  [DependsOnProperty(nameof(Model))]
  [DependsOnModelProperty(nameof(Model.Settings))]
  [DependsOnProperty(nameof(ConfigurationView))]
  [CanBeNull]
  public LantariaViewModel SettingsModel
  {
    get 
    {
      if (Model?.Settings != null && ConfigurationView != null)
        return _viewModelRegisterService.GetViewModel(ViewContextProvider.DetailsView, Model.Settings, null);

      return null; 
    }
  }

  private readonly IViewModelRegisterService _viewModelRegisterService;
  private readonly IUndoRedoService _undoRedoService;

  public FormulaInputEditorViewModel()
  {
    _viewModelRegisterService = PrismServiceProvider.Instance.GetService<IViewModelRegisterService>();
    _undoRedoService = PrismServiceProvider.Instance.GetService<IUndoRedoService>();
  }

  private void UpdateModelSettingsType(FormulaInputSettingsType value)
  {
    // Model.Settings is read before value is tested for null, so Model and its Settings must be
    // set before this setter is used. Selecting the current type again, or null, changes nothing
    // and records no undo step.
    if (value != Model.Settings.InputSettingsType && value != null)
    {
      using (Transaction transaction = _undoRedoService.StartTransaction(RuleBox.ChangingDiagnosticRuleType))
      {
        var newSettings = FormulaInputSettingsTypeRegistry.BuildSettings(value);
        Model.Settings = newSettings;
        transaction.Commit();
      }
    }
  }
}
