/*
 * Base for the builders that turn a fixed set of mapping keys into ICustomBindingProperty objects
 * for one mappings property. Create makes a fresh list on each call and lets the subclass fill it
 * in CollectProperties. The subclass calls CreateProperty for each key, which builds a MappingInfo
 * and asks the subclass's GetDescription for its text.
 */
using System.Collections.Generic;
using DevExpress.Utils.Design.DataAccess;
namespace DevExpress.Xpf.Scheduling.Design {
	internal abstract class CustomBindingPropertiesBuilderBase : ICustomBindingPropertiesBuilder {
		readonly string mappingsProperty;
		protected CustomBindingPropertiesBuilderBase(string mappingsProperty) {
			DevExpress.Utils.Guard.ArgumentIsNotNullOrEmpty(mappingsProperty, "mappingsProperty");
			this.mappingsProperty = mappingsProperty;
		}
		public string MappingsProperty { get { return mappingsProperty; } }
		protected ICustomBindingProperty CreateProperty(string propertyName, MappingCategory category = MappingCategory.Optional) {
			return new MappingInfo(MappingsProperty, propertyName, category) {
				Description = GetDescription(propertyName)
			};
		}
		public IList<ICustomBindingProperty> Create() {
			List<ICustomBindingProperty> properties = new List<ICustomBindingProperty>();
			CollectProperties(properties);
			return properties;
		}
		protected abstract void CollectProperties(IList<ICustomBindingProperty> properties);
		protected abstract string GetDescription(string propertyName);
	}
}
