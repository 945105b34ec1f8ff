/*
 * Shows machine scalar data entities in a document grid by their Name. AdaptType maps the entity
 * type to string, and AdaptValue swaps each entity for its name.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Adapters
{
    public class XmcSpeedReferenceAdapter : DocumentGridAdapter
    {
        public XmcSpeedReferenceAdapter(IBindable bindableControl) : base(bindableControl)
        {
        }

        protected override object AdaptValue(object value)
        {
            var xmcScalarDataEntity = value as XmcMachineScalarDataEntity;

            if (xmcScalarDataEntity != null)
            {
                return xmcScalarDataEntity.Name;
            }
            // Null and non-entity values pass through unchanged, unlike the sampling adapter's
            // empty string.
            return value;
        }

        protected override Type AdaptType(Type sourceType)
        {
            if (sourceType.Equals(typeof(XmcMachineScalarDataEntity)))
            {
                return typeof(String);
            }
            // Every other source type is refused.
            throw new NotSupportedException();
        }
    }
}
