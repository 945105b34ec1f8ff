using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.TestValues;

public interface ITestValue : IDefinedObject
{
	FormulaInputSettings Parent { get; set; }
}
