using System.Windows.Forms;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Client.Scope
{
    public interface IScopeDocument
    {
        IDocumentController Controller { get; }

        Control Control { get; }

        Guid LayoutIdentifier { get; }

        IXmlSerializable SaveLayout();

        void RestoreLayout(IXmlSerializable xml);
    }
}
