/*
 * Exposes demodulation scalar data items as a scalar component of the amplitude dimension,
 * registered with the base under a fixed GUID. GetValue reads the float value from a
 * DemodulationScalarDataItem and rejects any other kind of item.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Demodulation.Data;
using ch.AlraBex.Lantaria.Demodulation.Properties;
using System;

namespace ch.AlraBex.Lantaria.Demodulation.Configuration.ScalarComponents
{
    using Resources = ch.AlraBex.Lantaria.Demodulation.Properties.Resources;

    public class DemodulationScalarComponent : ScalarComponent
    {
        public DemodulationScalarComponent(IStaticDataEntity entity)
            : base(entity, _scalarGuid, ScalarComponentDimension.Amplitude)
        {
            // This check runs only after the base constructor has already been called with the
            // entity.
            if(entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }
        }

        public override float GetValue(ILantariaStaticDataItem item)
        {
            var demodulationScalarDataItem = item as DemodulationScalarDataItem;
            // The type test is made on item itself, so a null item also fails it and raises
            // ArgumentException rather than NullReferenceException.
            if((item is DemodulationScalarDataItem) == false)
            {
                throw new ArgumentException("Unknown or illegal data item type", "item");
            }
            return demodulationScalarDataItem.Value;
        }

        public override string Name => Resources.ScalarComponent_Amplitude;

        /// <summary>
        /// Fixed identifier handed to the base constructor as this component's GUID.
        /// </summary>
        private static readonly Guid _scalarGuid = new Guid("c48b04c1-98b9-43e7-9326-654348edc2a8");
    }
}
