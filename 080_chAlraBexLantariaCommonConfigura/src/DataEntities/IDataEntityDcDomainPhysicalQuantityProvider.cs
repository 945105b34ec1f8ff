namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities
{
	public interface IDataEntityDcDomainPhysicalQuantityProvider : IConfigurationNode
	{
		PhysicalQuantity DcDomainPhysicalQuantity { get; }
	}
}
