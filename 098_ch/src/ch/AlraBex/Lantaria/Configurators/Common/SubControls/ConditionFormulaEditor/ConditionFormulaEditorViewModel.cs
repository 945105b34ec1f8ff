/*
 * Holds the three values that ConditionFormulaEditor copies in from its dependency property
 * callbacks, so each is written only when the matching dependency property changes. Each value is
 * stored through the inherited GetValue and SetValue, and the class adds no validation or derived
 * values.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.SettingsType;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls.ConditionFormulaEditor;

public class ConditionFormulaEditorViewModel : LantariaViewModel
{
  public IEnumerable<FormulaInputSettingsType> SettingsTypes
  {
    get => GetValue<IEnumerable<FormulaInputSettingsType>>();
    set => SetValue(value);
  }

  public ConditionFormula ConditionFormula
  {
    get => GetValue<ConditionFormula>();
    set => SetValue(value);
  }

  public ConfigurationView ConfigurationView
  {
    get => GetValue<ConfigurationView>();
    set => SetValue(value);
  }
}
