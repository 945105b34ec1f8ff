namespace ch.AlraBex.Lantaria.Communication.Declarations
{
	public interface IService
	{
	}
}
