namespace ch.AlraBex.Lantaria.Common.Configuration.Misc
{
	public interface INode
	{
	}
}
