namespace Lantaria.Client.DataInterfaces.Server.Serialization {

	/// <summary>
	/// These strings are written into and matched against saved XML, so changing any value makes
	/// files produced earlier unreadable.
	/// </summary>
	static internal class NamespaceDoc {
		public const string NAMESPACE = "ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Serialization"; // the namespace name

		public const string NAMESPACE_PREFIX = "server"; // the namespace prefix
		public const string FILE_NAMESPACE = "ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Serialization.XmlServerDataInterfaces.xsd"; // the target namespace file name
		/// <summary>
		/// Discovered and specified interfaces use separate root names, which is how a loaded
		/// file's kind is told apart.
		/// </summary>
		public const string DISCOVERED_DATA_INTERFACE_ELEMENT_NAME = "DiscoveredServerDataInterface"; // the ROOT element name
		public const string SPECIFIED_DATA_INTERFACE_ELEMENT_NAME = "SpecifiedServerDataInterface"; // the ROOT element name
	} // End of Class NamespaceDoc

} // End of NameSpace Lantaria.Client.DataInterfaces.Server.Serialization
