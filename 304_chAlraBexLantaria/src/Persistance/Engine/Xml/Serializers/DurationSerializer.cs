/*
 * Round-trips a Duration through its ToString text and Duration.Parse, so the two must keep one
 * matching format.
 */
namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers
{
    public class DurationSerializer : XmlValueSerializer<Duration>
    {
        public override Duration Parse(string xmlValue)
        {
            return Duration.Parse(xmlValue);
        }

        public override string Export(Duration value)
        {
            return value.ToString();
        }

    }
}
