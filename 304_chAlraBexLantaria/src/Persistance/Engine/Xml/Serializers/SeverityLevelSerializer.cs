
/*
 * Exports a SeverityLevel as its byte number. Parsing first tries SeverityLevel.TryParse and
 * otherwise casts a parsed byte.
 */
namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers
{
	public class SeverityLevelSerializer : XmlValueSerializer<SeverityLevel>
	{
		public override SeverityLevel Parse(string xmlValue)
		{
			SeverityLevel severity;
			if (SeverityLevel.TryParse(xmlValue, out severity))
			{
				return severity;
			}

			// byte.Parse throws for text that is not numeric or lies outside 0 to 255.
			return (SeverityLevel)byte.Parse(xmlValue);
		}

		public override string Export(SeverityLevel value)
		{
			return ((byte)value).ToString();
		}
	}
}
