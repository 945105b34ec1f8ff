using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.DataItemBuilders;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2;

public interface IMpc4g2DataItemBuilderFactory
{
	int Priority { get; }

	bool IsApplicable(IMpc4g2DataEntity dataEntity);

	Mpc4g2DataItemBuilder CreateBuilder(IMpc4g2DataEntity entity, uint[] references);
}
