namespace ch.AlraBex.Lantaria.Persistance
{
	public interface IXmlItem
	{
	}
}
