/*
 * Gives a mapping's description for display and appends the required-mapping note after a space
 * when the category is MappingCategory.Requared. A null or non-mapping value gives an empty
 * string, and ConvertBack returns null.
 */
using System;
using System.Windows.Data;

namespace DevExpress.Xpf.Scheduling.Design {
    class MappingInfoToDescriptionConverter : IValueConverter {
        const string requared = "Requared mapping.";
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            MappingInfo mappingInfo = value as MappingInfo;
            if (mappingInfo == null)
                return string.Empty;
            if (mappingInfo.Category == MappingCategory.Requared)
                return mappingInfo.Description + " " + requared;
            return mappingInfo.Description;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            return null;
        }
    }
}
