namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities
{
	public interface IProcessingBlockWithDifferentAcDcPhysicalQuantities : IConfigurationNode
	{
	}
}
