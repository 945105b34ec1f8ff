using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
	public abstract partial class ConfigurationNode
	{
		public const string NODE_NODE = XmlSerializationConstants.OBJECT_NODE;

		public const string NODE_TYPE_ATTRIBUTE = XmlSerializationConstants.NODE_TYPE;

		public const string ID_ATTRIBUTE = XmlSerializationConstants.NODE_IDENTIFIER;

		public const string PROPERTIES_NODE = "Properties";

		public const string PROPERTY_NAME = "Name";

		public const string PROPERTY_DESCRIPTION = "Description";

		public const string PROPERTY_ISDISABLED = "IsDisabled";
	}
}
