/*
 * Shows a field's name in a binding, displaying "(none)" for a null, non-field or Empty value; a
 * custom field with a blank name shows as an empty string. ConvertBack returns null, so edited
 * values are not converted back.
 */
using System;
using System.Windows.Data;

namespace DevExpress.Xpf.Scheduling.Design {
    class FieldInfoToNameConverter : IValueConverter {
        static string emptyFieldName = "(none)";
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            FieldInfo fieldInfo = value as FieldInfo;
            if(fieldInfo == null || fieldInfo.IsEmpty) return emptyFieldName;
            return fieldInfo.FieldName;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            return null;
        }
    }
}
