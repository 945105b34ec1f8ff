namespace ch.AlraBex.Lantaria.Persistance
{
	public interface IXmlFoundItem : IXmlItem
	{
	}
}
