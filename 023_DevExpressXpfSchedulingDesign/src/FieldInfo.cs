/*
 * Describes a data field a mapping can point to, in one of three categories: the shared Empty
 * placeholder, a custom field known only by name, or a standard field with a name and a type. Null
 * or empty names are stored as an empty string.
 */
using DevExpress.Utils;
using System;
using System.Reflection;

namespace DevExpress.Xpf.Scheduling.Design {
    class FieldInfo {
        /// <summary>
        /// Single shared "no field" instance; its name stays null and its category is Empty.
        /// </summary>
        static FieldInfo empty = new FieldInfo();

        public static FieldInfo Empty { get { return empty; } }

        string fieldName;
        Type fieldType;
        FieldCategory category;

        FieldInfo() {
            category = FieldCategory.Empty;
        }
        public FieldInfo(string fieldName) {
            this.fieldName = string.IsNullOrEmpty(fieldName) ? string.Empty : fieldName;
            this.category = FieldCategory.Custom;
        }
        public FieldInfo(string fieldName, Type fieldType) {
            // A standard field must have a type, while custom fields leave FieldType null.
            Guard.ArgumentNotNull(fieldType, "type");
            this.fieldName = string.IsNullOrEmpty(fieldName) ? string.Empty : fieldName;
            this.fieldType = fieldType;
            this.category = FieldCategory.Standard;
        }
        
        public Type FieldType { get { return fieldType; } }

        
        public bool IsEmpty { get { return category == FieldCategory.Empty; } }
        public bool IsCustom { get { return category == FieldCategory.Custom; } }
        public bool IsStandard { get { return category == FieldCategory.Standard; } }

        public string FieldName { get { return fieldName; } }

        /// <summary>
        /// The Empty field never matches, not even a null name, so name lookups skip the
        /// placeholder.
        /// </summary>
        public bool IsEqualsName(string name) {
            return !IsEmpty && fieldName == name;
        }
    }
}
