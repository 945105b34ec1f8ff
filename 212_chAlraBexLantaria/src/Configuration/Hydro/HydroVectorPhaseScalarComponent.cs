/*
 * Turns a hydro vector data item into its phase. The method converts the item's Cartesian value to
 * polar form and returns the phase, without a rectifier.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Hydro.Properties;
using ch.AlraBex.Lantaria.Data.Hydro;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    class HydroVectorPhaseScalarComponent : ScalarComponent
    {
        public override string Name
        {
            get { return Properties.Resources.ScalarComponent_Phase; }
        }

        /// <summary>
        /// Phase values use no measured-data rectifier.
        /// </summary>
        public override Rectifier MeasuredDataRectifier
        {
            get { return null; }
        }

        //{1e903c4e-c463-4767-a519-4e257e0e2678}
        private static readonly Guid _scalarGuid = new Guid(0x1e903c4e, 0xc463, 0x4767, 0xa5, 0x19, 0x4e, 0x25, 0x7e, 0x0e, 0x26, 0x78);

        public HydroVectorPhaseScalarComponent(IStaticDataEntity entity) : base(entity, _scalarGuid, ScalarComponentDimension.Phase)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }
        }

        public override float GetValue(ILantariaStaticDataItem item)
        {
            HydroVectorDataItem data = item as HydroVectorDataItem;
            if (data == null)
            {
                throw new ArgumentException("item must be of type HydroVectorDataItem", "item");
            }
            // The item must be a HydroVectorDataItem, otherwise an ArgumentException is thrown.
            // The phase comes from the same polar conversion that the amplitude component uses.
            return data.CartesianValue.ConvertToPolar().Phase;
        }
    }
}
