using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Condition = ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Condition;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls.ConditionFormulaEditor.Conditions;

public class ConditionEditorViewModel : LantariaViewModel
{
    public Condition Condition
    {
        get => GetValue<Condition>(nameof(Condition));
        set => SetValue(value, nameof(Condition));
    }

    public LantariaObservableCollection<FormulaInput> Inputs
    {
        get => GetValue<LantariaObservableCollection<FormulaInput>>(nameof(Inputs));
        set => SetValue(value, nameof(Inputs));
    }
}
