using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Demodulation.Configuration;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

public class DemodulationAabMethodParameters : Bindable, IDemodulationMethodParameters
{
	public static readonly PersistedElementDefinition<DemodulationAabMethodParameters> PersistanceDefinition = new("DemodulationAabMethodParameters", [], () => new DemodulationAabMethodParameters());

	public IElementDefinition ElementDefinition => PersistanceDefinition;
}
