/*
 * Stores a System.Drawing.Color as HTML color text through ColorTranslator, whose FromHtml accepts
 * both color names and #RRGGBB hex.
 */
using System.Drawing;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers
{
    public class DrawingColorSerializer : XmlValueSerializer<Color>
    {
        public override Color Parse(string xmlValue)
        {
            return ColorTranslator.FromHtml(xmlValue);
        }

        public override string Export(Color value)
        {
            return ColorTranslator.ToHtml(value);
        }
    }
}
