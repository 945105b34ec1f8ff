namespace ch.AlraBex.Lantaria.Discovery
{
	public class LantariaServerNetworkNodeService : LanneNoNetworkNodeService
	{
	}
}
