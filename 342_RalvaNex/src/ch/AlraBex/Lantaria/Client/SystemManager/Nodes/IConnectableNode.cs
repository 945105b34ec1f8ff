namespace ch.AlraBex.Lantaria.Client.SystemManager.Nodes
{
	public interface IConnectableNode
	{
		void Disconnect();
	}
}
