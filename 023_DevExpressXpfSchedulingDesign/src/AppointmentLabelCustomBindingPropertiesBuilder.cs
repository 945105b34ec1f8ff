/*
 * Supplies the three mapping properties for "AppointmentLabelMappings": Id is required, and
 * Caption and Color are optional. The base class's Create runs CollectProperties, and each
 * CreateProperty call takes the key's text from the static table through GetDescription.
 */
using System.Collections.Generic;
using DevExpress.Utils.Design.DataAccess;
namespace DevExpress.Xpf.Scheduling.Design {
	internal class AppointmentLabelCustomBindingPropertiesBuilder : CustomBindingPropertiesBuilderBase {
		#region Keys
		static string IdKey = "Id";
		static string CaptionKey = "Caption";
		static string ColorKey = "Color";
		#endregion
		static Dictionary<string, string> mappingKeyToDescriptionTranslationTable = GetMappingKeyToDescriptionTranslationTable();
		public AppointmentLabelCustomBindingPropertiesBuilder() : base("AppointmentLabelMappings") { }
		static Dictionary<string, string> GetMappingKeyToDescriptionTranslationTable() {
			return new Dictionary<string, string> {
				{ IdKey, "The data field that stores id of  appointments label." },
				{ CaptionKey, "The data field that stores caption of appointments label." },
				{ ColorKey, "The data field that stores color of appointments label." }
			};
		}
		/// <summary>
		/// The resulting list follows this order, and only Id produces an empty-field error when
		/// left unbound.
		/// </summary>
		protected override void CollectProperties(IList<ICustomBindingProperty> properties) {
			properties.Add(CreateProperty(IdKey, MappingCategory.Requared));
			properties.Add(CreateProperty(CaptionKey, MappingCategory.Optional));
			properties.Add(CreateProperty(ColorKey, MappingCategory.Optional));
		}
		protected override string GetDescription(string mappingKey) {
			return mappingKeyToDescriptionTranslationTable[mappingKey];
		}
	}
}
