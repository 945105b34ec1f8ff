/*
 * Keeps a snapshot of a configuration tree view and saves it to XML or restores it from XML
 * through IXmlSerializable. The snapshot holds the filter text, the system-data flag, the ids of
 * expanded and collapsed tree nodes, and the tree and grid scroll positions. Values enter only
 * through a constructor or through ReadXml, which overwrites fields in place. WriteXml emits a
 * ConfigurationTreeState element with the scalar values as attributes, followed by
 * ExpandedTreeNodes and CollapsedTreeNodes child lists of Item elements. ReadXml looks for those
 * same element names and passes each list to ReadNodeIds through a subtree reader.
 */
namespace ch.AlraBex.Lantaria.Controls
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml;
	using System.Xml.Serialization;

	public class ConfigurationTreeState : IXmlSerializable
	{
		#region Constants

		private const String XMLELEMENT_CONFIGURATIONTREESTATE = "ConfigurationTreeState";
		private const String XMLELEMENT_EXPANDEDTREENODES = "ExpandedTreeNodes";
		private const String XMLELEMENT_COLLAPSEDTREENODES = "CollapsedTreeNodes";
		private const String XMLELEMENT_TREENODEITEM = "Item";

		private const String XMLATTRIBUTE_TREETOPVISIBLENODEINDEX = "TreeTopVisibleNodeIndex";
		private const String XMLATTRIBUTE_GRIDTOPROWINDEX = "GridTopRowIndex";
		private const String XMLATTRIBUTE_FILTERTEXT = "FilterText";
		private const String XMLATTRIBUTE_SHOWSYSTEMDATA = "ShowSystemData";
		private const String XMLATTRIBUTE_TREENODEID = "Id";

		#endregion Constants

		#region Fields

		/// <summary>
		/// Used only by ReadXml, to report attribute values that fail to parse.
		/// </summary>
		private static readonly Logger _logger = LoggerProvider.GetLogger(Logging.LoggerName.Configuration);

		private System.String _filterText;
		private System.Boolean _showSystemData;
		/// <summary>
		/// Neither array is ever null: each holds an empty array when no ids are known, and a
		/// constructor or ReadNodeIds replaces it as a whole.
		/// </summary>
		private Guid[] _expandedTreeNodeIds;
		private Guid[] _collapsedTreeNodeIds;
		private Int32 _treeTopVisibleNodeIndex;
		private Int32 _gridTopRowIndex;

		#endregion Fields

		#region Properties

		/// <summary>
		/// Contains the filter text (search string).
		/// </summary>
		public String FilterText
		{
			get { return _filterText; }
		}

		/// <summary>
		/// Indicates if system data should be shown or not.
		/// </summary>
		public Boolean ShowSystemData
		{
			get { return _showSystemData; }
		}

		/// <summary>
		/// Contains the ids of the expanded nodes of the TreeList.
		/// </summary>
		public IEnumerable<Guid> ExpandedTreeNodeIds
		{
			get { return _expandedTreeNodeIds; }
		}

		/// <summary>
		/// Contains the ids of the collapsed nodes of the TreeList.
		/// </summary>
		public IEnumerable<Guid> CollapsedTreeNodeIds
		{
			get { return _collapsedTreeNodeIds; }
		}

		/// <summary>
		/// Top visible node of the tree.
		/// </summary>
		public Int32 TreeTopVisibleNodeIndex
		{
			get { return _treeTopVisibleNodeIndex; }
		}

		/// <summary>
		/// Toprow of the grid.
		/// </summary>
		public Int32 GridTopRowIndex
		{
			get { return _gridTopRowIndex; }
		}

		#endregion Properties

		/// <summary>
		/// Default constructor.
		/// </summary>
		public ConfigurationTreeState()
			: base()
		{
			// These defaults matter because ReadXml only overwrites a field whose attribute or
			// element is present and parses, so anything missing from the XML keeps these values.
			_filterText = String.Empty;
			_showSystemData = false;
			_expandedTreeNodeIds = new Guid[0];
			_collapsedTreeNodeIds = new Guid[0];
			_treeTopVisibleNodeIndex = 0;
			_gridTopRowIndex = 0;
		}

		public ConfigurationTreeState(System.String filterText, System.Boolean showSystemData, IEnumerable<Guid> selectedTreeNodesIds, IEnumerable<Guid> expandedTreeNodesIds, IEnumerable<Guid> collapsedTreeNodesIds, IEnumerable<DataEntitiesNodeInfo> selectedDataEntitiesNodeInfo, System.Int32 treeTopVisibleNodeIndex, System.Int32 gridTopRowIndex)
			: base()
		{
			// Each collection argument must be non-null; a null one throws before any field is
			// set.
			if (selectedTreeNodesIds == null)
			{
				throw new ArgumentNullException("selectedTreeNodesIds");
			}
			if (expandedTreeNodesIds == null)
			{
				throw new ArgumentNullException("expandedTreeNodesIds");
			}
			if (collapsedTreeNodesIds == null)
			{
				throw new ArgumentNullException("collapsedTreeNodesIds");
			}
			if (selectedDataEntitiesNodeInfo == null)
			{
				throw new ArgumentNullException("selectedDataEntitiesNodeInfo");
			}

			// A null filter becomes empty, so FilterText never returns null.
			_filterText = (filterText ?? String.Empty);
			_showSystemData = showSystemData;
			// ToArray copies the sequences, so later changes to the caller's collections do not
			// alter this state.
			_expandedTreeNodeIds = expandedTreeNodesIds.ToArray();
			_collapsedTreeNodeIds = collapsedTreeNodesIds.ToArray();
			_treeTopVisibleNodeIndex = treeTopVisibleNodeIndex;
			_gridTopRowIndex = gridTopRowIndex;
		}

		#region IXmlSerializable Members

		public System.Xml.Schema.XmlSchema GetSchema()
		{
			// returns null.
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			// Consumes the reader to its end instead of stopping after this object's element, and
			// matches the known element names by local name at any depth and in any order.
			while (reader.Read())
			{
				if (reader.NodeType == XmlNodeType.Element)
				{
					switch (reader.LocalName)
					{
						case XMLELEMENT_CONFIGURATIONTREESTATE:
							// A missing FilterText attribute gives an empty string, not null.
							String filterText = reader.GetAttribute(XMLATTRIBUTE_FILTERTEXT);
							_filterText = (filterText ?? String.Empty);

							String showSystemData = reader.GetAttribute(XMLATTRIBUTE_SHOWSYSTEMDATA);
							// Example: ShowSystemData="yes" makes Boolean.Parse throw
							// FormatException, which is logged and leaves the previous value
							// (false after the default constructor); an absent or empty attribute
							// is skipped without logging.
							if (!String.IsNullOrEmpty(showSystemData))
							{
								try
								{
									_showSystemData = Boolean.Parse(showSystemData);
								}
								catch (FormatException exception)
								{
									_logger.Error(exception, "Found invalid value for attribute '" + XMLATTRIBUTE_SHOWSYSTEMDATA + "'.");
								}
							}

							String treeTopVisibleNodeIndex = reader.GetAttribute(XMLATTRIBUTE_TREETOPVISIBLENODEINDEX);
							Int32 treeTopVisibleNodeIndexTemp;
							// Unlike the other attributes, a bad value here is ignored without
							// logging; e.g. "12x" leaves the index at its previous value.
							if ((!String.IsNullOrEmpty(treeTopVisibleNodeIndex)) && (Int32.TryParse(treeTopVisibleNodeIndex, out treeTopVisibleNodeIndexTemp)))
							{
								_treeTopVisibleNodeIndex = treeTopVisibleNodeIndexTemp;
							}

							String gridTopRowIndex = reader.GetAttribute(XMLATTRIBUTE_GRIDTOPROWINDEX);
							if (!String.IsNullOrEmpty(gridTopRowIndex))
							{
								try
								{
									// A non-numeric value such as "abc" is logged and the previous
									// row index is kept.
									_gridTopRowIndex = Int32.Parse(gridTopRowIndex);
								}
								catch (FormatException exception)
								{
									_logger.Error(exception, "Found invalid value for attribute '" + XMLATTRIBUTE_GRIDTOPROWINDEX + "'.");
								}
							}
							break;

						case XMLELEMENT_EXPANDEDTREENODES:
							// ReadSubtree limits ReadNodeIds to this element and its descendants,
							// and disposing it leaves the outer reader at the end of the element,
							// so the outer loop continues after the list instead of revisiting its
							// Item children.
							using (XmlReader expandedTreeNodesSubTreeReader = reader.ReadSubtree())
							{
								_expandedTreeNodeIds = ConfigurationTreeState.ReadNodeIds(expandedTreeNodesSubTreeReader);
							}
							break;

						case XMLELEMENT_COLLAPSEDTREENODES:
							using (XmlReader collapsedTreeNodesSubTreeReader = reader.ReadSubtree())
							{
								_collapsedTreeNodeIds = ConfigurationTreeState.ReadNodeIds(collapsedTreeNodesSubTreeReader);
							}
							break;
					}
				}
			}
		}

		public void WriteXml(XmlWriter writer)
		{
			// Opens the ConfigurationTreeState element whose attributes ReadXml reads back as the
			// scalar values.
			writer.WriteStartElement(XMLELEMENT_CONFIGURATIONTREESTATE);

			// Save the top visible node index and the top row index of the grid.
			writer.WriteAttributeString(XMLATTRIBUTE_TREETOPVISIBLENODEINDEX, _treeTopVisibleNodeIndex);
			writer.WriteAttributeString(XMLATTRIBUTE_GRIDTOPROWINDEX, _gridTopRowIndex);

			// Save the filter text
			writer.WriteAttributeString(XMLATTRIBUTE_FILTERTEXT, _filterText);

			// Save the filter state
			writer.WriteAttributeString(XMLATTRIBUTE_SHOWSYSTEMDATA, _showSystemData);

			// Save the expanded node ids.
			writer.WriteStartElement(XMLELEMENT_EXPANDEDTREENODES);
			// Each id becomes an Item element whose Id is Guid.ToString() in its default format,
			// which Guid.TryParse in ReadNodeIds accepts when reading back.
			foreach (Guid expandedNodeId in _expandedTreeNodeIds)
			{
				writer.WriteStartElement(XMLELEMENT_TREENODEITEM);
				writer.WriteAttributeString(XMLATTRIBUTE_TREENODEID, expandedNodeId.ToString());
				writer.WriteEndElement();
			}
			writer.WriteEndElement();

			// Save the collapsed node ids.
			writer.WriteStartElement(XMLELEMENT_COLLAPSEDTREENODES);
			foreach (Guid collapsedNodeId in _collapsedTreeNodeIds)
			{
				writer.WriteStartElement(XMLELEMENT_TREENODEITEM);
				writer.WriteAttributeString(XMLATTRIBUTE_TREENODEID, collapsedNodeId.ToString());
				writer.WriteEndElement();
			}
			writer.WriteEndElement();

			// Closes the ConfigurationTreeState element, so both id lists are written as its
			// children.
			writer.WriteEndElement();
		}
		#endregion IXmlSerializable Members

		/// <summary>
		/// Collects the Id attribute of every Item element in the subtree in document order; Items
		/// whose Id is missing or not a valid Guid are dropped without logging, and duplicates are
		/// kept. Example: Ids "not-a-guid" and one valid Guid give a one-element array, and no
		/// Items give an empty array.
		/// </summary>
		private static Guid[] ReadNodeIds(XmlReader reader)
		{
			List<Guid> nodeIds = new List<Guid>();
			while (reader.Read())
			{
				if ((reader.NodeType.Equals(XmlNodeType.Element)) && (reader.LocalName.Equals(XMLELEMENT_TREENODEITEM)))
				{
					String nodeIdAsString = reader.GetAttribute(XMLATTRIBUTE_TREENODEID);
					Guid nodeId;
					if ((!String.IsNullOrEmpty(nodeIdAsString)) && (Guid.TryParse(nodeIdAsString, out nodeId)))
					{
						nodeIds.Add(nodeId);
					}
				}
			}

			return nodeIds.ToArray();
		}
	}
}
