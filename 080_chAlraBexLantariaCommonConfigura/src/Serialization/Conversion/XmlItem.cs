namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion
{
	internal class XmlItem
	{
		public string Name { get; set; }
	}
}
