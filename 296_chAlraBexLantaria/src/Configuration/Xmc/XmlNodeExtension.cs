using System.Xml;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    internal delegate bool TryParseHandler<T>(string text, out T value);

    internal static class XmlNodeExtension
    {
        public static bool TryGetElement<T>(this XmlNode node, string elementName, out T value, T defaultValue, TryParseHandler<T> tryParse)
        {
            var element = node?.SelectSingleNode(elementName);
            if (element != null && tryParse(element.InnerText, out var parsedValue))
            {
                value = parsedValue;
                return true;
            }

            value = defaultValue;
            return false;
        }
    }
}
