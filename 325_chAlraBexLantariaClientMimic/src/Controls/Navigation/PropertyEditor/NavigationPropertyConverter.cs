/*
 * Shows a list of navigation targets as text in a property grid. Only the first target's label is
 * shown. Anything else shows the "target undefined" resource text. Converting from other types is
 * turned down.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.Navigation.PropertyEditor
{
    public class NavigationPropertyConverter : StringConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // We don't assume anything, someone else will have to decide what to do in that regard
            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // If the value is null or another type, "as" gives null, and the code falls through to
            // the undefined text.
            List<IMimicNavigationTarget> targets = value as List<IMimicNavigationTarget>;
            if (targets != null && targets.Count > 0)
                return targets[0].GetLabel();

            return Properties.Resources.TargetUndefined;
        }
    }
}
