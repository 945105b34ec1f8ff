/*
 * Turns a hydro vector data item into its amplitude. The method converts the item's Cartesian
 * value to polar form and returns the magnitude.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Hydro.Properties;
using ch.AlraBex.Lantaria.Data.Hydro;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    class HydroVectorAmplitudeScalarComponent : ScalarComponent
    {
        public override string Name
        {
            get { return Properties.Resources.ScalarComponent_Amplitude; }
        }

        //{32ba30be-25b0-468f-aaaa-7be7db690201}
        private static readonly Guid _scalarGuid = new Guid(0x32ba30be, 0x25b0, 0x468f, 0xaa, 0xaa, 0x7b, 0xe7, 0xdb, 0x69, 0x02, 0x01);

        /// <summary>
        /// The base class receives the entity, this component's fixed id and the amplitude
        /// dimension, and the null check runs only after that call.
        /// </summary>
        public HydroVectorAmplitudeScalarComponent(IStaticDataEntity entity) : base(entity, _scalarGuid, ScalarComponentDimension.Amplitude)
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
            // Any item that is not a HydroVectorDataItem is rejected with an ArgumentException
            // instead of returning a value.
            return data.CartesianValue.ConvertToPolar().Amplitude;
        }
    }
}
