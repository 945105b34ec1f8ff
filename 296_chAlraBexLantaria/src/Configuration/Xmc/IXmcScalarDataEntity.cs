using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
	public interface IXmcScalarDataEntity : IXmcStaticDataEntity, IScalarDataEntity
	{
	}
}
