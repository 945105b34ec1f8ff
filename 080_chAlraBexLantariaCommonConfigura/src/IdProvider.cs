namespace ch.AlraBex.Lantaria.Common.Configuration;

public class IdProvider : IIdProvider
{
	public Guid GetNewId()
	{
		return Guid.NewGuid();
	}
}
