using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Xml;
using System.Xml.Serialization;
using Opc.Ua;
using Opc.Ua.Schema.Binary;
using Opc.Ua.Server;
using Calrito.Opc.Ua.Server.Types;
using Schema = Opc.Ua.Schema.Binary;

namespace Calrito.Opc.Ua.Server.Types
{
    /// <summary>
    /// A base class use to construct an encodeable complex type at runtime.
    /// </summary>
    [DataContract]
    public abstract class BaseComplexTypeInfo
    {
        /// <summary>
        /// The numeric representation of the TypeId
        /// </summary>
        [DataMember()]
        public ExpandedNodeId TypeId { get; set; }

        /// <summary>
        /// The default binary encoding id.
        /// </summary>
        [DataMember()]
        public ExpandedNodeId BinaryEncoding { get; set; }

        /// <summary>
        /// The default xml encoding id.
        /// </summary>
        [DataMember()]
        public ExpandedNodeId XmlEncoding { get; set; }

        /// <summary>
        /// The base data type id.
        /// </summary>
        [DataMember()]
        public virtual NodeId BaseDataType { get; set; }

        /// <summary>
        /// The type name.
        /// </summary>
        [DataMember()]
        public XmlQualifiedName TypeName { get; set; }
    } 
}
