namespace ch.AlraBex.Lantaria.Common.Configuration;

public interface IIdProvider
{
	Guid GetNewId();
}
