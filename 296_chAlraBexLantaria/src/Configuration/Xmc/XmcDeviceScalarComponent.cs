/*
 * Exposes the single float value of a static data entity as a scalar component. The constructor
 * binds the component to its entity under one fixed component id with scalar dimension. GetValue
 * then reads the value straight from an XmcScalarDataItem.
 */
namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
    using ch.AlraBex.Lantaria.Data.Xmc;
    using ch.AlraBex.Lantaria.Xmc.Properties;
    using System;

    /// <summary>
    /// XmcScalarComponent for Module
    /// </summary>
    internal class XmcDeviceScalarComponent : ScalarComponent
    {
        private static readonly Guid _scalarGuid = new Guid("5bd2736d-b6a1-4b6c-b741-39541c89c5d2");

        public override string Name
        {
            get
            {
                return Resources.ScalarComponent_Value;
            }
        }

        /// <summary>
        /// Passes the entity to the base constructor first; the null check below runs only after
        /// that call has already received the argument.
        /// </summary>
        public XmcDeviceScalarComponent(IStaticDataEntity entity)
            : base(entity, _scalarGuid, ScalarComponentDimension.Scalar)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }
        }

        public override float GetValue(ILantariaStaticDataItem item)
        {
            // Any item that is not an XmcScalarDataItem, a null item included, ends in an
            // ArgumentException rather than a default value.
            var xmcItem = item as XmcScalarDataItem;
            if (xmcItem == null)
            {
                throw new System.ArgumentException(Resources.Exception_RequestedWrongDataItem, "item");
            }

            return xmcItem.Value;
        }
    }
}
