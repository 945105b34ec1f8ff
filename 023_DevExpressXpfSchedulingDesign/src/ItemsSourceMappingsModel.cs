/*
 * Holds the mappings being edited in the items-source mappings dialog. It keeps each mapping's
 * list of allowed fields in step with the fields other mappings have taken.
 */
using System.Linq;
namespace DevExpress.Xpf.Scheduling.Design {
	internal class ItemsSourceMappingsModel {
		readonly MappingInfoCollection mappings = new MappingInfoCollection();
		internal MappingInfoCollection Mappings {
			get { return mappings; }
		}
		/// <summary>
		/// True when at least one mapping reports any error from GetError. An empty collection
		/// gives false.
		/// </summary>
		public bool HasErrors {
			get {
				return mappings.GetMappingEnumerable().Count(m => m.GetError() != MappingErrorType.None) > 0;
			}
		}
		/// <summary>
		/// Moving a mapping between two real fields, say from A to B, adds A back to every other
		/// mapping's AllowedFields and removes B from them. Empty and custom fields are never added
		/// or removed. Going from empty to empty, or from custom to custom, leaves Field unchanged.
		/// Switching between empty and custom only updates Field.
		/// </summary>
		internal void ChangeMappings(MappingInfo mappingInfo, FieldInfo newFieldInfo) {
			FieldInfo oldFieldInfo = mappingInfo.Field;
			bool oldIsEmpty = oldFieldInfo.IsEmpty;
			bool oldIsCustom = oldFieldInfo.IsCustom;
			bool newIsEmpty = newFieldInfo.IsEmpty;
			bool newIsCustom = newFieldInfo.IsCustom;
			if((oldIsEmpty && newIsEmpty != false) || (oldIsCustom && newIsCustom != false)) {
				return;
			}
			mappingInfo.Field = newFieldInfo;
			if((oldIsEmpty && newIsCustom != false) || (oldIsCustom && newIsEmpty != false)) {
				return;
			}
			if(oldIsEmpty || oldIsCustom) {
				RemoveAllowedField(mappingInfo, newFieldInfo);
				return;
			}
			if(newIsEmpty || newIsCustom) {
				AddAllowedField(mappingInfo, oldFieldInfo);
				return;
			}
			AddAllowedField(mappingInfo, oldFieldInfo);
			RemoveAllowedField(mappingInfo, newFieldInfo);
		}
		void RemoveAllowedField(MappingInfo mappingInfo, FieldInfo fieldInfo) {
			foreach (MappingInfo mapping in mappings.GetMappingEnumerable()) {
				if(!object.ReferenceEquals(mapping, mappingInfo)){
					mapping.AllowedFields.Remove(fieldInfo);
				} 
			}
		}
		void AddAllowedField(MappingInfo mappingInfo, FieldInfo fieldInfo) {
			foreach (MappingInfo mapping in mappings.GetMappingEnumerable()) {
				if (!object.ReferenceEquals(mapping, mappingInfo)) {
					mapping.AllowedFields.Add(fieldInfo);
				}
			}
		}
	}
}
