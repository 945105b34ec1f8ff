using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls.ConditionFormulaEditor.Events;

/// <summary>
/// Provides the ViewModel for <see cref="FormulaEventsEditor" />.
/// </summary>
public class FormulaEventsEditorViewModel : LantariaViewModel
{
    #region Properties

    /// <summary>
    /// Gets or sets the ConditionFormula.
    /// </summary>
    public ConditionFormula ConditionFormula
    {
        // Receives the formula from FormulaEventsEditor's dependency property callback, and is
        // null when that property is cleared.
        get => GetValue<ConditionFormula>();
        set => SetValue<ConditionFormula>(value);
    }

    #endregion
}
