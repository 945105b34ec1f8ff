/*
 * Wraps a test value and exposes it as a boolean or a static-data test value. Each typed property
 * is null unless Model is of that type, and each is declared to follow changes of Model.
 */
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.TestValues;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls.ConditionFormulaEditor.Inputs.Settings;

public class TestDataEditorViewModel : LantariaViewModelWithDependencies<ITestValue>
{
    public override ITestValue Model
    {
        get => GetValue<ITestValue>();
        set => SetValue(value);
    }

    [DependsOnProperty(nameof(Model))]
    public BooleanTestValue? BooleanTestValue => Model as BooleanTestValue;

    [DependsOnProperty(nameof(Model))]
    public StaticDataTestValue? StaticTestValue => Model as StaticDataTestValue;
}
