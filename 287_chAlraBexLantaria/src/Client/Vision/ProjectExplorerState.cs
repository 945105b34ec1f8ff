/*
 * Holds a snapshot of the project explorer tree's view state: filter text, selected, expanded and
 * collapsed node ids, and the index of the topmost visible node. It round-trips that state through
 * XML via IXmlSerializable. WriteXml emits one ProjectExplorerState element with two attributes
 * and three list elements, each holding Item elements with an Id attribute. ReadXml scans every
 * element, takes the attributes from the root element and passes each list element's subtree to
 * ReadNodeIds. Values that fail to parse are logged and skipped, so the rest of the state still
 * loads.
 */
namespace ch.AlraBex.Lantaria.Client.Vision
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    public class ProjectExplorerState : IXmlSerializable
    {
        private const string XMLELEMENT_PROJECTEXPLORERSTATE = @"ProjectExplorerState";
        private const string XMLELEMENT_SELECTEDTREENODES = @"SelectedTreeNodes";
        private const string XMLELEMENT_EXPANDEDTREENODES = @"ExpandedTreeNodes";
        private const string XMLELEMENT_COLLAPSEDTREENODES = @"CollapsedTreeNodes";
        private const string XMLELEMENT_TREENODEITEM = @"Item";
        private const string XMLATTRIBUTE_TREETOPVISIBLENODEINDEX = @"TreeTopVisibleNodeIndex";
        private const string XMLATTRIBUTE_FILTERTEXT = @"FilterText";
        private const string XMLATTRIBUTE_TREENODEID = @"Id";
        /// <summary>
        /// One logger is shared by all instances and is used only to report parse failures while
        /// reading XML.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private string m_filterText;

        private Guid[] m_selectedTreeNodeIds;
        private Guid[] m_expandedTreeNodeIds;
        private Guid[] m_collapsedTreeNodeIds;

        private int m_treeTopVisibleNodeIndex;
        public string FilterText => m_filterText;

        /// <summary>
        /// These properties return the stored arrays themselves, typed as sequences.
        /// </summary>
        public IEnumerable<Guid> ExpandedTreeNodeIds => m_expandedTreeNodeIds;

        public IEnumerable<Guid> CollapsedTreeNodeIds => m_collapsedTreeNodeIds;

        public IEnumerable<Guid> SelectedTreeNodeIds => m_selectedTreeNodeIds;

        public int TreeTopVisibleNodeIndex => m_treeTopVisibleNodeIndex;

        /// <summary>
        /// Default state: an empty filter, empty id lists and top index zero. ReadXml on a new
        /// instance keeps these values for any attribute or list that is absent from the XML.
        /// </summary>
        public ProjectExplorerState()
        {
            m_filterText = string.Empty;
            m_selectedTreeNodeIds = new Guid[0];
            m_expandedTreeNodeIds = new Guid[0];
            m_collapsedTreeNodeIds = new Guid[0];
            m_treeTopVisibleNodeIndex = 0;
        }

        public ProjectExplorerState(
            string filterText,
            IEnumerable<Guid> selectedTreeNodesIds,
            IEnumerable<Guid> expandedTreeNodesIds,
            IEnumerable<Guid> collapsedTreeNodesIds,
            int treeTopVisibleNodeIndex)
        {
            if (selectedTreeNodesIds == null)
            {
                throw new ArgumentNullException(nameof(selectedTreeNodesIds));
            }

            if (expandedTreeNodesIds == null)
            {
                throw new ArgumentNullException(nameof(expandedTreeNodesIds));
            }

            // A null filter is stored as an empty string, so WriteXml always has an attribute
            // value to write.
            m_filterText = filterText ?? string.Empty;

            // ToArray takes a snapshot, so later changes to the caller's collections do not alter
            // this state.
            m_selectedTreeNodeIds = selectedTreeNodesIds.ToArray();
            m_expandedTreeNodeIds = expandedTreeNodesIds.ToArray();
            m_collapsedTreeNodeIds = collapsedTreeNodesIds.ToArray();

            m_treeTopVisibleNodeIndex = treeTopVisibleNodeIndex;
        }

        /// <summary>
        /// Returning null is the usual IXmlSerializable answer when no schema is supplied.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // The loop runs until the reader is exhausted rather than stopping at the root's end
            // tag. A repeated element overwrites the earlier value, and elements with unknown
            // names are ignored.
            while (reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }

                switch (reader.LocalName)
                {
                    case XMLELEMENT_PROJECTEXPLORERSTATE:
                        string filterText = reader.GetAttribute(XMLATTRIBUTE_FILTERTEXT);
                        m_filterText = filterText ?? string.Empty;
                        string topVisibleNodeIndex = reader.GetAttribute(XMLATTRIBUTE_TREETOPVISIBLENODEINDEX);
                        // A missing or empty attribute keeps the current index. Text such as "abc"
                        // is logged and also leaves the previous index in place.
                        if (!string.IsNullOrEmpty(topVisibleNodeIndex))
                        {
                            try
                            {
                                m_treeTopVisibleNodeIndex = int.Parse(topVisibleNodeIndex);
                            }
                            catch (FormatException e)
                            {
                                _logger.Error(e, string.Format(LoggerResources.XmlAttributeParsedFailed,
                                              XMLATTRIBUTE_TREETOPVISIBLENODEINDEX));
                            }
                        }

                        break;

                    case XMLELEMENT_SELECTEDTREENODES:
                        // ReadSubtree limits ReadNodeIds to this element's contents. Disposing the
                        // sub-reader leaves the outer reader on the element's end, so the loop
                        // continues with the next sibling instead of misreading the Item elements.
                        using (XmlReader subReader = reader.ReadSubtree())
                        {
                            m_selectedTreeNodeIds = ReadNodeIds(subReader);
                        }

                        break;

                    case XMLELEMENT_EXPANDEDTREENODES:
                        using (XmlReader subReader = reader.ReadSubtree())
                        {
                            m_expandedTreeNodeIds = ReadNodeIds(subReader);
                        }

                        break;

                    case XMLELEMENT_COLLAPSEDTREENODES:
                        using (XmlReader subReader = reader.ReadSubtree())
                        {
                            m_collapsedTreeNodeIds = ReadNodeIds(subReader);
                        }

                        break;
                }
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            // Both attributes are written before any child element is started, as XmlWriter
            // requires. An empty id list still produces its list element, only with no Item
            // children.
            writer.WriteStartElement(XMLELEMENT_PROJECTEXPLORERSTATE);
            writer.WriteAttributeString(XMLATTRIBUTE_TREETOPVISIBLENODEINDEX, m_treeTopVisibleNodeIndex.ToString());
            writer.WriteAttributeString(XMLATTRIBUTE_FILTERTEXT, m_filterText);
            writer.WriteStartElement(XMLELEMENT_SELECTEDTREENODES);
            foreach (Guid id in m_selectedTreeNodeIds)
            {
                writer.WriteStartElement(XMLELEMENT_TREENODEITEM);
                writer.WriteAttributeString(XMLATTRIBUTE_TREENODEID, id.ToString());
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
            writer.WriteStartElement(XMLELEMENT_EXPANDEDTREENODES);
            foreach (Guid id in m_expandedTreeNodeIds)
            {
                writer.WriteStartElement(XMLELEMENT_TREENODEITEM);
                writer.WriteAttributeString(XMLATTRIBUTE_TREENODEID, id.ToString());
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
            writer.WriteStartElement(XMLELEMENT_COLLAPSEDTREENODES);
            foreach (Guid id in m_collapsedTreeNodeIds)
            {
                writer.WriteStartElement(XMLELEMENT_TREENODEITEM);
                writer.WriteAttributeString(XMLATTRIBUTE_TREENODEID, id.ToString());
                writer.WriteEndElement();
            }

            writer.WriteEndElement();

            // Closes the root element opened at the start, after the three list elements have been
            // closed.
            writer.WriteEndElement();
        }

        /// <summary>
        /// Collects the Id attribute of each Item element in document order; duplicates are kept.
        /// Items with a missing or empty Id are skipped silently, and unparseable ones are logged
        /// and skipped. For example, Items with one valid id, one without Id and one with "x" yield
        /// an array of length one.
        /// </summary>
        private static Guid[] ReadNodeIds(XmlReader reader)
        {
            var ids = new List<Guid>();
            while (reader.Read())
            {
                if (!reader.NodeType.Equals(XmlNodeType.Element) || !reader.LocalName.Equals(XMLELEMENT_TREENODEITEM))
                {
                    continue;
                }

                string attrText = reader.GetAttribute(XMLATTRIBUTE_TREENODEID);
                if (string.IsNullOrEmpty(attrText))
                {
                    continue;
                }

                try
                {
                    ids.Add(Guid.Parse(attrText));
                }
                catch (FormatException e)
                {
                    _logger.Error(e, LoggerResources.TreeNodeIdParsedFailed);
                }
            }

            return ids.ToArray();
        }
    }
}
