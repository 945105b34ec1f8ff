using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
	public partial interface IXmcSpectrumDataEntity : IDynamicDataEntity, ISpectrumDataEntity
	{
		int IntegrationCount { get; }

		XmcProcessingBlock ProcessingBlock { get; }
	}
}
