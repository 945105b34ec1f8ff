/*
 * Supplies the mapping properties for "AppointmentStatusMappings": Id is required, and Caption and
 * Brush are optional. Each property is described from the static table through GetDescription when
 * the base class's Create runs CollectProperties.
 */
using System.Collections.Generic;
using DevExpress.Utils.Design.DataAccess;
namespace DevExpress.Xpf.Scheduling.Design {
	internal class AppointmentStatusCustomBindingPropertiesBuilder : CustomBindingPropertiesBuilderBase {
		#region Keys
		static string IdKey = "Id";
		static string CaptionKey = "Caption";
		static string BrushKey = "Brush";
		#endregion
		/// <summary>
		/// Built from the key fields above, which must stay declared first because static
		/// initializers run in textual order.
		/// </summary>
		static Dictionary<string, string> mappingKeyToDescriptionTranslationTable = GetMappingKeyToDescriptionTranslationTable();
		public AppointmentStatusCustomBindingPropertiesBuilder() : base("AppointmentStatusMappings") { }
		static Dictionary<string, string> GetMappingKeyToDescriptionTranslationTable() {
			return new Dictionary<string, string> {
				{ IdKey, "The data field that stores id of  appointments status." },
				{ CaptionKey, "The data field that stores caption of appointments status." },
				{ BrushKey, "The data field that stores brush of appointments status." }
			};
		}
		protected override void CollectProperties(IList<ICustomBindingProperty> properties) {
			properties.Add(CreateProperty(IdKey, MappingCategory.Requared));
			properties.Add(CreateProperty(CaptionKey, MappingCategory.Optional));
			properties.Add(CreateProperty(BrushKey, MappingCategory.Optional));
		}
		/// <summary>
		/// Throws KeyNotFoundException for any key missing from the table, so a new key needs both
		/// an entry there and an Add in CollectProperties.
		/// </summary>
		protected override string GetDescription(string mappingKey) {
			return mappingKeyToDescriptionTranslationTable[mappingKey];
		}
	}
}
