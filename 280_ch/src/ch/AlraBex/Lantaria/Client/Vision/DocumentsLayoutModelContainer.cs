/*
 * Bundles one DocumentsLayoutModel with a layout string and a Guid-keyed dictionary of GuiState,
 * and stores the three as sibling XML elements. Each part is optional on both sides: WriteXml
 * leaves out whatever is null, and ReadXml assigns only the parts whose elements it finds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Security;

using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.Vision
{
    public class DocumentsLayoutModelContainer : IXmlSerializable
    {
        private const string XMLELEMENT_DOCUMENTVIEWMODEL = "Model";
        private const string XMLELEMENT_VIEWLAYOUT = "ViewLayout";
        private const string XMLELEMENT_GUISTATECOLLECTION = "GuiStateCollection";

        public DocumentsLayoutModel Model { get; set; }

        public string ViewLayout { get; set; }

        public Dictionary<Guid, GuiState> GuiStates { get; set; }

        #region Implementation of IXmlSerializable

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            do
            {
                if (reader.NodeType != XmlNodeType.Element) continue;
                switch (reader.LocalName)
                {
                    case XMLELEMENT_DOCUMENTVIEWMODEL:
                        // The model reads from its own subtree, first moved onto the Model
                        // element, so the model's ReadXml has a current node to start its scan
                        // from and cannot read past this element.
                        using (var documentsViewModelSubtreeReader = reader.ReadSubtree())
                        {
                            var documentsViewModel = new DocumentsLayoutModel();
                            documentsViewModelSubtreeReader.Read();
                            documentsViewModel.ReadXml(documentsViewModelSubtreeReader);
                            Model = documentsViewModel;
                        }
                        break;
                    case XMLELEMENT_VIEWLAYOUT:
                        // The text was escaped with SecurityElement.Escape on writing; wrapping it
                        // in a SecurityElement and reading Text undoes that escaping.
                        var dataString = reader.ReadString();
                        SecurityElement securityElement = new SecurityElement("ViewLayout", dataString);
                        ViewLayout = securityElement.Text;
                        break;
                    case XMLELEMENT_GUISTATECOLLECTION:
                        using (var guiStatesSubtreeReader = reader.ReadSubtree())
                        {
                            // GuiStates is replaced only when deserialization succeeds and
                            // otherwise keeps its previous value. Duplicate keys would make
                            // ToDictionary throw.
                            if (GuiStateSerializationHelper.TryDeserializeDocuments(guiStatesSubtreeReader, out var guiStatesTupleEnum))
                            {
                                GuiStates = guiStatesTupleEnum.ToDictionary(g => g.Key, g => g.Value);
                            }
                        }
                        break;
                }
            } while (reader.Read());
        }

        public void WriteXml(XmlWriter writer)
        {
            if (Model != null)
            {
                writer.WriteStartElement(XMLELEMENT_DOCUMENTVIEWMODEL);
                Model.WriteXml(writer);
                writer.WriteEndElement();
            }
            // Escape returns null for a null layout, so no ViewLayout element is written in that
            // case.
            var escapedString = SecurityElement.Escape(ViewLayout);
            if (escapedString != null)
            {
                writer.WriteStartElement(XMLELEMENT_VIEWLAYOUT);
                writer.WriteValue(escapedString);
                writer.WriteEndElement();
            }

            if (GuiStates != null)
            {
                writer.WriteStartElement(XMLELEMENT_GUISTATECOLLECTION);
                GuiStateSerializationHelper.SerializeDocuments(writer, GuiStates);
                writer.WriteEndElement();
            }
        }

        #endregion Implementation of IXmlSerializable
    }
}
