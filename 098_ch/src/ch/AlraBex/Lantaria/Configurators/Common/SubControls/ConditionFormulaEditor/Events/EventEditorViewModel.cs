using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Services.Definitions;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls.ConditionFormulaEditor.Events;

/// <summary>
/// Provides the ViewModel for <see cref="EventEditor" />.
/// </summary>
public class EventEditorViewModel : LantariaViewModel
{
    #region Properties

    /// <summary>
    /// Gets or sets the condition.
    /// </summary>
    public Condition Condition
    {
        // Set by EventEditor whenever its Condition dependency property changes, including to
        // null.
        get => GetValue<Condition>();
        set => SetValue<Condition>(value);
    }

    #endregion
}
