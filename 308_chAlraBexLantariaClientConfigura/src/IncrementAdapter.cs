/*
 * Shows an integer grid value as the text of that value plus one.
 */
using System;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    public class IncrementAdapter : DocumentGridAdapter
    {
        #region Constructors

        public IncrementAdapter(IBindable bindableControl)
            : base(bindableControl)
        {
        }

        #endregion

        #region Methods

        protected override object AdaptValue(object value)
        {
            if (value != null)
            {
                // Convert.ToInt32 accepts any convertible value, so 0 shows as "1" and 4 as "5".
                // Null gives the empty string instead.
                return (Convert.ToInt32(value) + 1).ToString();
            }

            return string.Empty;
        }

        protected override Type AdaptType(Type sourceType)
        {
            // Only int source properties are accepted; any other type throws
            // NotSupportedException.
            if (sourceType.Equals(typeof(int)))
            {
                return typeof(string);
            }

            throw new NotSupportedException();
        }

        #endregion
    }
}
