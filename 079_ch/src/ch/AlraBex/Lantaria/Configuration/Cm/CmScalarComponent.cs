/*
 * Scalar component that reports the float Value of a CM scalar data item under a fixed Guid and
 * the Amplitude dimension. The constructor rejects a null entity. GetValue throws
 * ArgumentException for any item that is not a CmScalarDataItem, including null, and otherwise
 * returns its Value.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Configuration.Cm
{
    /// <summary>
    /// Represents a scalar component of a CM data entity.
    /// </summary>
    internal class CmScalarComponent : ScalarComponent
    {
        /// <summary>
        /// One Guid is shared by every instance and passed to the base constructor.
        /// </summary>
        private static readonly Guid m_scalarGuid = new Guid("8F4385CA-1F4F-4f72-8346-C313412D8BD4");

        public override string Name
        {
            get
            {
                return Resource.CmScalarComponent_Value;
            }
        }

        public CmScalarComponent(IStaticDataEntity entity) : base(entity, CmScalarComponent.m_scalarGuid, ScalarComponentDimension.Amplitude)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }
        }

        public override float GetValue(ILantariaStaticDataItem item)
        {
            CmScalarDataItem cmScalarDataItem = item as CmScalarDataItem;
            // The is test fails for null as well, so a null item gets the ArgumentException.
            if (!(item is CmScalarDataItem))
            {
                throw new ArgumentException("Cast to InductScalarDataItem failed", "item");
            }
            return cmScalarDataItem.Value;
        }
    }
}
