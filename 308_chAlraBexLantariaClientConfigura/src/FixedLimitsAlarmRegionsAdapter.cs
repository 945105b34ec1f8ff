/*
 * Shows a collection of alarm regions in a grid cell as one line of severity names. The static
 * Adapt can also be called directly.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    public class FixedLimitsAlarmRegionsAdapter : DocumentGridAdapter
    {
        #region Constructors

        public FixedLimitsAlarmRegionsAdapter(IBindable bindableControl)
            : base(bindableControl)
        {
        }

        #endregion

        #region Methods

        protected override object AdaptValue(object value)
        {
            // The as-cast turns null and any non-RegionCollection value into null, which Adapt
            // maps to the empty string.
            return Adapt(value as RegionCollection);
        }

        protected override Type AdaptType(Type sourceType)
        {
            // Only the exact RegionCollection type is accepted; other types throw.
            if (sourceType.Equals(typeof(RegionCollection)))
            {
                return typeof(string);
            }

            throw new NotSupportedException();
        }

        #endregion

        #region Static methods

        public static string Adapt(RegionCollection regions)
        {
            if (regions != null)
            {
                // The collection itself names each region, with true passed through as it stands.
                // The names are joined with "; ": three regions give "A; B; C", and an empty
                // collection gives the empty string.
                return string.Join("; ", regions.Select(l => regions.GetSeverityName(l, true)).ToArray());
            }

            return string.Empty;
        }

        #endregion
    }
}
