/*
 * An object that reads its state from XML and writes it out again.
 */
using System.Xml;

namespace ch.AlraBex.Lantaria
{
    public interface IXmlExportable
    {
        void Import(XmlReader input);
        void Export(XmlWriter output);
    }
}
