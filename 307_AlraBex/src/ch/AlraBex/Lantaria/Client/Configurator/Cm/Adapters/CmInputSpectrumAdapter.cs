using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Controls.Binding;
using System;


namespace ch.AlraBex.Lantaria.Client.Configurator.Cm.Adapters
{
    /// <summary>
    ///  CM input spectrum adapter.
    /// </summary>
    /// <seealso cref="DocumentGridAdapter" />
    public class CmInputSpectrumAdapter : DocumentGridAdapter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CmInputSpectrumAdapter"/> class.
        /// </summary>
        /// <param name="bindableControl">The bindable control.</param>
        public CmInputSpectrumAdapter(IBindable bindableControl) : base(bindableControl)
        {

        }

        /// <summary>
        /// Adapts the value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected override object AdaptValue(object value)
        {
            if (value is ISpectrumDataEntity spectrumDataEntity)
            {
                // Shows the spectrum as its place in the hardware view rather than as the object
                // itself.
                return spectrumDataEntity.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _);
            }

            // Any value that is not a spectrum, including null, is shown as an empty cell.
            return string.Empty;
        }

        protected override Type AdaptType(Type sourceType)
        {
            if (sourceType == typeof(ISpectrumDataEntity))
                return typeof(string);

            // Only the spectrum interface type itself maps to text; derived or other source types
            // are rejected.
            throw new NotSupportedException();
        }
    }
}
