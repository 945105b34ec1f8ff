using System;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    /// <summary>
    /// Provides a <see cref="DocumentGridAdapter"/> implementation which converts the the source type, <see cref="PhysicalValue"/>, 
    /// of a <see cref="GridDocument"/>, into a <see cref="string"/>, that can be displayed in the cell editor control. 
    /// </summary>
    public class PhysicalValueAdapter : DocumentGridAdapter
    {
        #region Constructors

        /// <summary>
        /// Shows a physical value as its value followed by a space and the unit symbol, for example
        /// "5 kg".
        /// </summary>
        public PhysicalValueAdapter(IBindable bindableControl)
            : base(bindableControl)
        {
        }

        #endregion

        #region Methods

        protected override object AdaptValue(object value)
        {
            if (value != null)
            {
                // A non-null value of another type throws InvalidCastException here.
                var physicalValue = (PhysicalValue)value;
                // A null Unit throws NullReferenceException.
                return physicalValue.Value + " " + physicalValue.Unit.Symbol;
            }

            return string.Empty;
        }

        protected override Type AdaptType(Type sourceType)
        {
            // Derived types are accepted as well, unlike the exact-type checks in the other
            // adapters.
            if (typeof(PhysicalValue).IsAssignableFrom(sourceType))
            {
                return typeof(string);
            }

            throw new NotSupportedException();
        }

        #endregion
    }
}
