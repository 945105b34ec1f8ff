/*
 * Computes a Visibility for the direction given as the parameter: Visible only when the first
 * value is true, the second value's directions contain it, and any Boolean third value is also
 * true.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace ch.AlraBex.Lantaria.Wpf.Controls.SensorOrientationEditor
{
    public class SensorOrientationOrientationDisplayConverter: IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            Boolean isDisplayed = false;

            // A parameter that is not a direction, a non-Boolean first value, or a second value
            // that is not a direction sequence all give Collapsed.
            if (parameter is OrientationEditorDirection editorDirection)
            {
                if(values[0] is Boolean directionOk)
                {
                    if(values[1] is IEnumerable<OrientationEditorDirection> availableDirections)
                    {
                        Boolean applicable = true;
                        // The third value is optional; if it is absent or not Boolean, it counts
                        // as true.
                        if(values.Length > 2)
                        {
                            if(values[2] is Boolean)
                            {
                                applicable &= (Boolean)values[2];
                            }
                        }

                        isDisplayed = directionOk && applicable && availableDirections.Contains(editorDirection);
                    }
                }
            }

            return isDisplayed ? Visibility.Visible : Visibility.Collapsed;
        }

        public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, CultureInfo culture)
        {
            // Conversion is one-way only.
            throw new NotSupportedException();
        }
    }
}
