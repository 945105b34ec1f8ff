/*
 * Writes a Colors.Color as the decimal text of ToArgb and reads it back through long.Parse, which
 * throws on null or non-numeric text.
 */
using Color = ch.AlraBex.Lantaria.Colors.Color;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers
{

    public class ColorSerializer : XmlValueSerializer<Color>
    {
        public override Color Parse(string xmlValue)
        {
            return new Color(long.Parse(xmlValue));
        }

        public override string Export(Color value)
        {
            return value.ToArgb().ToString();
        }
    }
}
