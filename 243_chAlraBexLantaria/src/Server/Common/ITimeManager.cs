namespace ch.AlraBex.Lantaria.Server.Common
{
	public interface ITimeManager : IManager
	{
	}
}
