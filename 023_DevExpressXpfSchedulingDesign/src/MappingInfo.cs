/*
 * One mapping of a data field to a property of a mappings object. It carries its category,
 * description, current Field and the fields it may still take. A new instance starts with an empty
 * Field, an empty description and DisplayName equal to the mapping name.
 */
using System.ComponentModel;
using DevExpress.Utils.Design.DataAccess;
namespace DevExpress.Xpf.Scheduling.Design {
	internal class MappingInfo : ICustomBindingProperty {
		readonly string mappingsName;
		readonly string mappingName;
		readonly MappingCategory category;
		string displayName;
		string description;
		FieldInfo fieldInfo;
		FieldInfoCollection allowedFields = new FieldInfoCollection();
		public MappingInfo(string mappingsName, string mappingName, MappingCategory category) {
			this.mappingsName = mappingsName;
			this.mappingName = mappingName;
			this.category = category;
			this.displayName = mappingName;
			this.description = string.Empty;
			this.fieldInfo = FieldInfo.Empty;
			this.allowedFields = new FieldInfoCollection();
		}
		public string MappingsName { get { return mappingsName; } }
		public string MappingName { get { return mappingName; } }
		/// <summary>
		/// For example, "AppointmentMappings" and "Start" give "AppointmentMappings.Start". An
		/// empty mappings name gives just "Start", and an empty mapping name gives an empty string.
		/// </summary>
		public string PropertyName {
			get {
				if (string.IsNullOrEmpty(mappingName)) {
					return string.Empty;
				}
				if (string.IsNullOrEmpty(mappingsName)) {
					return mappingName;
				}
				return mappingsName + "." + mappingName;
			}
		}
		public MappingCategory Category { get { return category; } }
		public string DisplayName { get { return displayName; } set { displayName = value; } }
		public string Description { get { return description; } set { description = value; } }
		public FieldInfo Field { get { return fieldInfo; } set { fieldInfo = value; } }
		public FieldInfoCollection AllowedFields { get { return allowedFields; } }
		public FieldInfo AllowedCustomField { get; set; }
		/// <summary>
		/// Flags are combined with OR. A Requared mapping holding an empty field adds
		/// EmptyRequaredField. A custom field on any category other than CustomField adds
		/// IncorrectFieldName. A field that is neither empty nor custom yields None.
		/// </summary>
		public MappingErrorType GetError() {
			MappingErrorType error = MappingErrorType.None;
			if(Field.IsEmpty && Category == MappingCategory.Requared) {
				error |= MappingErrorType.EmptyRequaredField;
			}
			if(Field.IsCustom && Category != MappingCategory.CustomField) {
				error |= MappingErrorType.IncorrectFieldName;
			}
			return error;
		}
	}
}
