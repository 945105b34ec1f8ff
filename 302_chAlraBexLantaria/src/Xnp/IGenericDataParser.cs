/*
 * Exposes a packet description held as an XmlDocument, together with its namespace manager and
 * schema validator. Value and array elements can be looked up by data block name, as single
 * elements, or by XPath. The Try and Exist forms report presence instead of returning the element
 * directly.
 */
using System.Xml;
using ch.AlraBex.Lantaria.Xml;

namespace ch.AlraBex.Lantaria.Xnp
{
    public interface IGenericDataParser
    {
        LantariaXmlSchemaValidator PacketDescriptionValidator { get; }
        XmlNamespaceManager NamespaceManager { get; }
        XmlDocument XmlDocument { get; }

        void ValidateConfiguration();

        ValueElement GetDataBlockValueElement(string elementName);

        bool TryGetDataBlockValueElement(string elementName, out ValueElement parsedValueElement);

        ArrayElement GetDataBlockArrayElement(string elementName);

        bool ExistDataBlockArrayElement(string elementName);

        ImmediateValueElement GetSingleImmediateValueElement(string elementName);

        ValueElement GetSingleValueElement(string elementName);

        ValueElement GetValueElement(string xPath);

        ImmediateValueElement GetImmediateValueElement(string xPath);

        bool ExistArrayElement(string xPath);
    }
}
