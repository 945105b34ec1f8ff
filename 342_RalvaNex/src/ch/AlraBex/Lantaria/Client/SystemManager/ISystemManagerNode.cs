namespace ch.AlraBex.Lantaria.Client.SystemManager
{
	public interface ISystemManagerNode
	{
		string Text { get; }
	}
}
