using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	public interface IDmsConstantEntityProvider : IConfigurationNode
	{
		IEnumerable<IDmsConstantEntity> ConstantEntities { get; }
	}
}
