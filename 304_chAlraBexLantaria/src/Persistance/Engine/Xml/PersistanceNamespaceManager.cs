using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml
{
	public static class PersistanceNamespaceManager
	{
		public static readonly XNamespace DataModel = XNamespace.None;
		public const string Ns = "";
		public static readonly XNamespace XmlSchemaInstance = "http://www.w3.org/2001/XMLSchema-instance";
	}
}
