using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.TestValues.StaticData;

public interface IStaticData : IDefinedObject
{
    float Amplitude { get; }
}
