/*
 * Parses and exports like XmlGenericTypeSerializer but persists under a name given by the caller
 * instead of the CLR full name; RegisterEnum relies on this.
 */
namespace ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers
{
	public class XmlGenericNamedTypeSerializer<T> : XmlGenericTypeSerializer<T>
	{
		private readonly string m_name;

		public XmlGenericNamedTypeSerializer(string name)
		{
			m_name = name;
		}

		public override string GetPersistanceType()
		{
			return m_name;
		}
	}
}
