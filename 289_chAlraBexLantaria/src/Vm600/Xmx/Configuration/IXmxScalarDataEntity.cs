using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public interface IXmxScalarDataEntity : IXmxStaticDataEntity, IScalarDataEntity
	{
	}
}
