using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Client.Filters.Properties;

namespace ch.AlraBex.Lantaria.Client.Filters
{
	/// <summary>
	/// Base for item criteria; derived types supply their XML format through OnReadXml and
	/// OnWriteXml.
	/// </summary>
	[Serializable]
	public abstract class ItemCriterion : IXmlSerializable
	{
		protected internal const string XmlIdAttribute = "Id";
		protected const string XML_ALLVALUES = "AllValues";
		protected const string XML_VALUEID = "ValueId";

		#region Protected Methods

		/// <summary>
		/// This method is reserved and should not be used.
		/// When implementing the IXmlSerializable interface, you should return null 
		/// from this method, and instead, if specifying a custom schema is required, use 
		/// the XmlSchemaProviderAttribute to specify a static schema.
		/// </summary>
		/// <returns>An XmlSchema that describes the XML representation of the object that is produced by the 
		/// WriteXml method and consumed by the ReadXml method.</returns>
		XmlSchema IXmlSerializable.GetSchema() {return null;}

		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			OnReadXml(reader);
		}

		void IXmlSerializable.WriteXml(XmlWriter writer)
		{
			OnWriteXml(writer);
		}

		protected abstract void OnReadXml(XmlReader reader);
		protected abstract void OnWriteXml(XmlWriter writer);

	    #endregion Protected Methods
	}
}
