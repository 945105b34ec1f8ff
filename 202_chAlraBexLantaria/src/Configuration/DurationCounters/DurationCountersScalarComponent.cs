/*
 * The single amplitude component that each DurationCountersScalarDataEntity builds for itself in
 * Initialize. It carries a fixed Guid and a localized name, and GetValue ignores the item and
 * always returns 0.
 */
namespace ch.AlraBex.Lantaria.Configuration.DurationCounters
{
    using System;

    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

    using Properties = ch.AlraBex.Lantaria.DurationCounters.Properties;

    internal class DurationCountersScalarComponent : ScalarComponent
    {
        /// <summary>
        /// Fixed id, so the component has the same identity on every entity that owns one.
        /// </summary>
        private static readonly Guid _scalarGuid = new Guid("DF7F3FC7-1A4D-4aa9-92AF-26689093D3CF");

        public override String Name
        {
            get
            {
                return Properties.Resources.ScalarComponent_Amplitude;
            }
        }

        public DurationCountersScalarComponent(IStaticDataEntity entity)
            : base(entity, _scalarGuid, ScalarComponentDimension.Amplitude)
        {
            // This check runs only after the base constructor has already received entity.
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }
        }

        public override Single GetValue(ILantariaStaticDataItem item)
        {            
            return 0;
        }
    }
}
