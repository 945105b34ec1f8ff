/*
 * Scalar component that exposes the frequency carried by each frequency-line data item as a float.
 * It takes its physical quantity and display bounds from the owning entity's
 * IFrequencyLineDataEntity members. The constructor accepts only a
 * CmAggregatedFrequencyLineDataEntity. GetValue accepts only a CmFrequencyLineDataItem. Both
 * rectifiers are null.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Cm;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Configuration.Cm
{
    internal class CmFrequencyLineFrequencyScalarComponent : ScalarComponent
    {
        /// <summary>
        /// The same Guid is passed to the base constructor for every instance, together with the
        /// Frequency dimension.
        /// </summary>
        private static readonly Guid _scalarGuid = new Guid("57C42C68-58F3-481f-8B43-3028648C064A");
        private readonly IFrequencyLineDataEntity _entity;
        public override string Name
        {
            get
            {
                return Resource.CmScalarComponent_Frequency;
            }
        }

        public override PhysicalQuantity PhysicalQuantity
        {
            get
            {
                return _entity.FrequencyPhysicalQuantity;
            }
        }

        /// <summary>
        /// Frequency values have no rectifier, so both the preferred and the measured-data
        /// rectifier report null.
        /// </summary>
        public override Rectifier PreferredRectifier
        {
            get
            {
                return null;
            }
        }
        public override Rectifier MeasuredDataRectifier
        {
            get
            {
                return null;
            }
        }

        public override PhysicalValue MaxFullDisplayValue
        {
            get
            {
                return _entity.FrequencyMaxFullDisplayValue;
            }
        }

        public override PhysicalValue MinFullDisplayValue
        {
            get
            {
                return _entity.FrequencyMinFullDisplayValue;
            }
        }

        public CmFrequencyLineFrequencyScalarComponent(IStaticDataEntity entity) : base(entity, CmFrequencyLineFrequencyScalarComponent._scalarGuid, ScalarComponentDimension.Frequency)
        {
            // The narrower aggregated type is required. Any other entity, including another
            // IFrequencyLineDataEntity implementation or null, casts to null and is rejected just
            // below.
            this._entity = entity as CmAggregatedFrequencyLineDataEntity;
            if (this._entity == null)
            {
                throw new ArgumentException("Parameter entity is not convertible to null", "entity");
            }
        }

        public override float GetValue(ILantariaStaticDataItem item)
        {
            CmFrequencyLineDataItem cmFrequencyLineDataItem = item as CmFrequencyLineDataItem;
            // The type test is false for a null item, so null also raises an ArgumentException
            // instead of a NullReferenceException.
            if (!(item is CmFrequencyLineDataItem))
            {
                throw new ArgumentException("Data item not convertible to null", "item");
            }
            // The float returned is the Frequency field of the item's Value, not an amplitude.
            return cmFrequencyLineDataItem.Value.Frequency;
        }
    }
}
