/*
 * Builds the appointment mapping properties that the data-binding designer shows under
 * "AppointmentMappings". The base class's Create calls CollectProperties, which adds one property
 * per key through CreateProperty. CreateProperty then calls back into GetDescription to attach
 * that key's text from the static table. Every key added in CollectProperties therefore needs an
 * entry in the table, or the lookup throws.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils.Design.DataAccess;
namespace DevExpress.Xpf.Scheduling.Design {
	internal class AppointmentCustomBindingPropertiesBuilder : CustomBindingPropertiesBuilderBase {
		#region Keys
		/// <summary>
		/// Static initializers run in textual order, so these keys are assigned before the table
		/// below is built from them. If the table were moved above them, it would read null keys,
		/// and a Dictionary rejects a null key.
		/// </summary>
		static string SubjectKey = "Subject";
		static string StartKey = "Start";
		static string EndKey = "End";
		static string TypeKey = "Type";
		static string AllDayKey = "AllDay";
		static string AppointmentIdKey = "AppointmentId";
		static string TimeZoneIdKey = "TimeZoneId";
		static string LabelKeyKey = "LabelKey";
		static string StatusKeyKey = "StatusKey";
		static string ResourceIdKey = "ResourceId";
		static string ReminderKey = "Reminder";
		static string RecurrenceInfoKey = "RecurrenceInfo";
		static string QueryStartKey = "QueryStart";
		static string QueryEndKey = "QueryEnd";
		static string LocationKey = "Location";
		static string DescriptionKey = "Description";
		#endregion
		/// <summary>
		/// Built once for the type, shared by all instances, and only read after that.
		/// </summary>
		static Dictionary<string, string> mappingKeyToDescriptionTranslationTable = GetMappingKeyToDescriptionTranslationTable();
		/// <summary>
		/// Every created property gets "AppointmentMappings" as its MappingsName, so the key
		/// "Start" yields the path "AppointmentMappings.Start".
		/// </summary>
		public AppointmentCustomBindingPropertiesBuilder() : base("AppointmentMappings") { }
		static Dictionary<string, string> GetMappingKeyToDescriptionTranslationTable() {
			return new Dictionary<string, string> {
				{ SubjectKey, "The data field that stores subject of appointment." },
				{ StartKey, "The data field that stores start time of appointment." },
				{ EndKey, "The data field that stores end time of appointment." },
				{ TypeKey, "The data field that stores type of appointment." },
				{ AllDayKey, "The data field that stores all day option of appointment." },
				{ AppointmentIdKey, "The data field that stores id of appointment." },
				{ TimeZoneIdKey, "The data field that stores timeZone id of appointment." },
				{ LabelKeyKey, "The data field that stores labels key of appointment." },
				{ StatusKeyKey, "The data field that stores statuses key of appointment." },
				{ ResourceIdKey, "The data field that stores resources id of appointment." },
				{ ReminderKey, "The data field that stores reminder of appointment." },
				{ RecurrenceInfoKey, "The data field that stores recurrenceInfo of appointment." },
				{ QueryStartKey, "The data field that stores query start time of appointment." },
				{ QueryEndKey, "The data field that stores query end time of appointment." },
				{ LocationKey, "The data field that stores location of appointment." },
				{ DescriptionKey, "The data field that stores description of appointment." },
			};
		}
		/// <summary>
		/// The resulting list keeps the order of these Add calls. Only Start and End are Requared,
		/// so MappingInfo.GetError reports an empty required field only for them. Every other key
		/// uses the Optional default of CreateProperty.
		/// </summary>
		protected override void CollectProperties(IList<ICustomBindingProperty> properties) {
			properties.Add(CreateProperty(SubjectKey, MappingCategory.Optional));
			properties.Add(CreateProperty(StartKey, MappingCategory.Requared));
			properties.Add(CreateProperty(EndKey, MappingCategory.Requared));
			properties.Add(CreateProperty(TypeKey));
			properties.Add(CreateProperty(AllDayKey));
			properties.Add(CreateProperty(AppointmentIdKey));
			properties.Add(CreateProperty(TimeZoneIdKey));
			properties.Add(CreateProperty(LabelKeyKey));
			properties.Add(CreateProperty(StatusKeyKey));
			properties.Add(CreateProperty(ResourceIdKey));
			properties.Add(CreateProperty(ReminderKey));
			properties.Add(CreateProperty(RecurrenceInfoKey));
			properties.Add(CreateProperty(QueryStartKey));
			properties.Add(CreateProperty(QueryEndKey));
			properties.Add(CreateProperty(LocationKey));
			properties.Add(CreateProperty(DescriptionKey));
		}
		/// <summary>
		/// The indexer throws KeyNotFoundException for a key with no entry, so a key added in
		/// CollectProperties without a table entry fails when Create runs.
		/// </summary>
		protected override string GetDescription(string mappingKey) {
			return mappingKeyToDescriptionTranslationTable[mappingKey];
		}
	}
}
