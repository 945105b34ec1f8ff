namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public interface IObjectIdentifier : IEquatable<IObjectIdentifier>
	{
	}
}
