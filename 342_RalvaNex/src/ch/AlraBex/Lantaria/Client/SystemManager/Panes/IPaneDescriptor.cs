namespace ch.AlraBex.Lantaria.Client.SystemManager.Panes
{
	public interface IPaneDescriptor
	{
		int SortIndex { get; }

		bool IsMultiNodePane { get; }

		SystemManagerNodePane CreateInstance();
	}
}
