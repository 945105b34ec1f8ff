/*
 * Gives a mapping's name for display and marks MappingCategory.Requared mappings with a trailing "
 * *", so a required "Start" shows as "Start *". A null or non-mapping value gives an empty string,
 * and ConvertBack returns null.
 */
using System;
using System.Windows.Data;

namespace DevExpress.Xpf.Scheduling.Design {
    class MappingInfoToNameConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            MappingInfo mappingInfo = value as MappingInfo;
            if (mappingInfo == null)
                return string.Empty;
            if (mappingInfo.Category == MappingCategory.Requared)
                return mappingInfo.MappingName + " *";
            return mappingInfo.MappingName;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            return null;
        }
    }
}
