namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware
{
	public abstract partial class ProcessingBlock
	{
		protected override void GetChildren(List<IConfigurationNode> children)
		{
			children.AddRange(StateEntities);
		}
	}
}
