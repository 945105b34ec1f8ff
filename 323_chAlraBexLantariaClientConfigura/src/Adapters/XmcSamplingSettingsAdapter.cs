/*
 * Renders sampling settings as text for a document grid. AdaptType declares that
 * XmcSamplingSettings cells are shown as strings. AdaptValue builds each cell as Mode, then "@",
 * then Bandwidth.
 */
using System;
using System.Globalization;
using System.Text;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Adapters
{
    public class XmcSamplingSettingsAdapter : DocumentGridAdapter
    {
        public XmcSamplingSettingsAdapter(IBindable bindableControl) : base(bindableControl)
        {
        }

        protected override object AdaptValue(object value)
        {
            var xmcSamplingSettings = value as XmcSamplingSettings;

            if (xmcSamplingSettings != null)
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(xmcSamplingSettings.Mode);
                builder.Append("@");
                // Invariant culture keeps the bandwidth text the same whatever the user's locale
                // is.
                builder.Append(xmcSamplingSettings.Bandwidth.ToString(CultureInfo.InvariantCulture));

                return builder.ToString();
            }
            // Null or any value of another type yields an empty cell instead of an exception.
            return string.Empty;
        }

        protected override Type AdaptType(Type sourceType)
        {
            if (sourceType == typeof(XmcSamplingSettings))
            {
                return typeof(string);
            }
            // Only XmcSamplingSettings can be adapted; every other source type is refused.
            throw new NotSupportedException();
        }
    }
}
