namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities
{
	public interface IDataEntityDcDomainPhysicalQuantityProvider
	{
		PhysicalQuantity DcDomainPhysicalQuantity { get; }
	}
}
