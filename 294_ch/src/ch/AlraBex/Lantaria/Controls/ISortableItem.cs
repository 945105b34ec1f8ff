namespace ch.AlraBex.Lantaria.Controls
{
	public interface ISortableItem
	{
		string Name { get; }
	}
}
