using System.Linq;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.UpdaterHelper;
using ch.AlraBex.Lantaria.Persistance;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.Infrastructure
{
	public abstract class CustomComposedSensorChainComponentUpdate : XmlObjectModification
	{
		public string CollectionName { get; }

		public string OptionId { get; }

		public string OptionPropertyName { get; }

		public PropertyInfo[] PropertiesToSet { get; }

		protected CustomComposedSensorChainComponentUpdate(string objectNodeType, string collectionName, string optionId, string optionPropertyName, params PropertyInfo[] propertiesToSet)
			: base(objectNodeType)
		{
			CollectionName = collectionName;
			OptionId = optionId;
			OptionPropertyName = optionPropertyName;
			PropertiesToSet = propertiesToSet;
		}

		public override void ApplyModification(XElement objectNode)
		{
			foreach (XElement component in objectNode.DescendantsAndSelf(XmlObject.OBJECT).Where(IsOptionComponent).ToList())
			{
				foreach (PropertyInfo propertyInfo in PropertiesToSet)
				{
					XElement property = component.Elements(XmlProperty.PROPERTY).FirstOrDefault(p => p.Attribute(XmlProperty.NAME)?.Value == propertyInfo.OldName);
					if (property == null)
					{
						continue;
					}
					property.SetAttributeValue(XmlProperty.NAME, propertyInfo.NewName);
					property.SetAttributeValue(XmlProperty.TYPE, propertyInfo.NewType);
					XAttribute value = property.Attribute(XmlProperty.VALUE);
					if (value != null)
					{
						value.Value = propertyInfo.ConvertValue(value.Value);
					}
				}
			}
		}

		private bool IsOptionComponent(XElement component)
		{
			string name = component.Attribute(XmlObject.NAME)?.Value;
			string nodeType = component.Attribute(XmlObject.NODE_TYPE)?.Value;
			return name == OptionId || name == CollectionName && component.Elements(XmlProperty.PROPERTY).Any(p => p.Attribute(XmlProperty.NAME)?.Value == OptionPropertyName) || nodeType != null && nodeType.EndsWith("." + OptionId);
		}
	}
}
