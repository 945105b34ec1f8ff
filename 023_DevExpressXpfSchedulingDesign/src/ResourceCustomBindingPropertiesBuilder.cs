/*
 * Supplies the four mapping properties for "ResourceMappings": Id is required, and Caption, Color
 * and Visible are optional. The base class's Create runs CollectProperties, and each
 * CreateProperty call fetches the key's text from the static table through GetDescription.
 */
using System.Collections.Generic;
using DevExpress.Utils.Design.DataAccess;
namespace DevExpress.Xpf.Scheduling.Design {
	internal class ResourceCustomBindingPropertiesBuilder : CustomBindingPropertiesBuilderBase {
		#region Keys
		static string IdKey = "Id";
		static string CaptionKey = "Caption";
		static string ColorKey = "Color";
		static string VisibleKey = "Visible";
		#endregion
		/// <summary>
		/// Relies on the key fields above being initialized first, which the textual order of
		/// static initializers guarantees. GetDescription throws KeyNotFoundException for any key
		/// missing from the table.
		/// </summary>
		static Dictionary<string, string> mappingKeyToDescriptionTranslationTable = GetMappingKeyToDescriptionTranslationTable();
		public ResourceCustomBindingPropertiesBuilder() : base("ResourceMappings") { }
		static Dictionary<string, string> GetMappingKeyToDescriptionTranslationTable() {
			return new Dictionary<string, string> {
				{ IdKey, "The data field that stores id of resource." },
				{ CaptionKey, "The data field that stores caption of resource." },
				{ ColorKey, "The data field that stores color of resource." },
				{ VisibleKey, "The data field that stores visible of resource." }
			};
		}
		protected override void CollectProperties(IList<ICustomBindingProperty> properties) {
			properties.Add(CreateProperty(IdKey, MappingCategory.Requared));
			properties.Add(CreateProperty(CaptionKey, MappingCategory.Optional));
			properties.Add(CreateProperty(ColorKey, MappingCategory.Optional));
			properties.Add(CreateProperty(VisibleKey, MappingCategory.Optional));
		}
		protected override string GetDescription(string mappingKey) {
			return mappingKeyToDescriptionTranslationTable[mappingKey];
		}
	}
}
