/*
 * Shows DataType values in a grid cell as their localized names.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    public class DataTypeAdapter : DocumentGridAdapter
    {
        #region Constructors

        public DataTypeAdapter(IBindable bindableControl)
            : base(bindableControl)
        {
        }

        #endregion

        #region Methods

        protected override object AdaptValue(object value)
        {
            // The as-cast to a nullable yields null both for null and for any value that is not a
            // DataType, and both cases fall through to the empty string.
            var dataType = value as DataType?;

            if (dataType != null)
            {
                return dataType.Value.ToLocalizedString();
            }

            return string.Empty;
        }

        protected override Type AdaptType(Type sourceType)
        {
            // Only the exact DataType type is accepted. Binding this adapter to any other property
            // type throws NotSupportedException.
            if (sourceType == typeof(DataType))
            {
                return typeof(string);
            }

            throw new NotSupportedException();
        }

        #endregion
    }
}
