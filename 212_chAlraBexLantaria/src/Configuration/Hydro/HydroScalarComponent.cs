/*
 * Exposes the single amplitude value of a Hydro scalar data entity as a scalar component, reading
 * it from HydroScalarDataItem instances.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Hydro.Properties;
using ch.AlraBex.Lantaria.Data.Hydro;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    class HydroScalarComponent : ScalarComponent
    {
        /// <summary>
        /// Fixed identifier handed to the base, so every instance of this component shares the same
        /// id.
        /// </summary>
        private static readonly Guid m_scalarGuid = new Guid("56F226CD-38AB-4ec9-A011-CCBCE3AAF1A9");

        public override string Name
        {
            get { return Properties.Resources.ScalarComponent_Amplitude; }
		}

        public HydroScalarComponent(IStaticDataEntity entity)
            : base(entity, m_scalarGuid, ScalarComponentDimension.Scalar)
        {
            // This check runs only after the base constructor has already received the entity.
            if (entity == null)
                throw new ArgumentNullException("entity");
        }

        public override float GetValue(ILantariaStaticDataItem item)
        {
            HydroScalarDataItem hydroScalarDataItem = item as HydroScalarDataItem;

            // Any other item type, including null, ends here with ArgumentException.
            if (item is not HydroScalarDataItem)
                throw new ArgumentException("The item must be of type HydroScalarDataItem", "item");

            return hydroScalarDataItem.Value;
        }
    }
}
