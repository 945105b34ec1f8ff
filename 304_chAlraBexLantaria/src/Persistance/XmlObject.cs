using System;

namespace ch.AlraBex.Lantaria.Persistance
{
    /// <summary>
    /// Object as described in a document; NAME matches XmlCollection.NAME, so both read the same
    /// attribute name.
    /// </summary>
    public partial class XmlObject : IXmlItem
    {
        public const string OBJECT = "Object";
        /// <summary>
        /// the name of the object name attribute in a XML Lantaria document
        /// </summary>
        public const string NAME = "Name";
        /// <summary>
        /// the name of the node type attribute in a XML Lantaria document referencing the mode type
        /// </summary>
        public const string NODE_TYPE = "NodeType";
        /// <summary>
        /// the name of the node identifier attribute in a XML Lantaria document containing a unique node identifier
        /// </summary>
        public const string NODE_IDENTIFIER = "NodeIdentifier";

        public string NodeIdentifier
        {
            get;
            set;
        }
        /// <summary>
        /// Set only through the boolean constructor, which always leaves NodeIdentifier null.
        /// </summary>
        public bool GenerateNewNodeIdentifier
        {
            get;
        }
        public string Name
        {
            get;
        }
        public string NodeType
        {
            get;
        }
        public IXmlItem[] XmlItems
        {
            get;
        }

        public XmlObject(bool generateNewNodeIdentifier, string nodeType, IXmlItem[] xmlItems, string name = null) : this(null, nodeType, xmlItems, name)
        {
            GenerateNewNodeIdentifier = generateNewNodeIdentifier;
        }

        public XmlObject(bool generateNewNodeIdentifier, string nodeType, params IXmlItem[] xmlItems) : this(generateNewNodeIdentifier, nodeType, xmlItems, null)
        {
        }

        public XmlObject(string nodeIdentifier, string nodeType, params IXmlItem[] xmlItems) : this(nodeIdentifier, nodeType, xmlItems, null)
        {
        }

        public XmlObject(string nodeIdentifier, string nodeType, IXmlItem[] xmlItems, string name = null)
        {
            NodeIdentifier = nodeIdentifier;
            Name = name;
            NodeType = nodeType;
            // Never null, so callers can enumerate XmlItems without a check.
            XmlItems = xmlItems ?? new IXmlItem[0];
        }
    }
}
