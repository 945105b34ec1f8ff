/*
 * Provides the single amplitude-dimension scalar component for an XMC scalar data entity. The
 * component has a fixed identifier and accepts only an XmcMachineScalarDataEntity. Its display
 * name comes first from the speed check and then from the entity's output data type. Its value is
 * read straight from an XmcScalarDataItem.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.Xmc.Properties;
using System;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    internal class XmcMachineScalarComponent : ScalarComponent
    {
        #region Members

        private readonly XmcMachineScalarDataEntity m_entity;
        /// <summary>
        /// One fixed identifier shared by every instance and passed to the base constructor.
        /// </summary>
        private static readonly Guid m_scalarGuid = new Guid("D62B95B0-9A16-425A-97BF-63B468266930");

        #endregion

        #region Constructors

        public XmcMachineScalarComponent(IStaticDataEntity entity)
            : base(entity, m_scalarGuid, ScalarComponentDimension.Amplitude)
        {
            // A null entity or one of another type fails this cast, and the constructor then
            // throws ArgumentException.
            m_entity = entity as XmcMachineScalarDataEntity;

            if (m_entity == null)
            {
                throw new ArgumentException($"{nameof(entity)} must be of type {nameof(XmcMachineScalarDataEntity)}.", nameof(entity));
            }
        }

        #endregion

        #region Overrides of ScalarComponent

        public override string Name
        {
            get
            {
                // The speed check runs before the output type is looked at, so a speed entity is
                // named Speed whatever its output type is.
                if (m_entity.IsSpeedDataEntity())
                {
                    return global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.ScalarComponent_Speed;
                }

                switch (m_entity.OutputDataType)
                {
                    case XmcStaticDataEntityOutputDataType.Magnitude:
                        return global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.ScalarComponent_Amplitude;
                    case XmcStaticDataEntityOutputDataType.Phase:
                        return global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.ScalarComponent_Phase;
                    // Output types other than magnitude and phase throw NotSupportedException
                    // instead of returning a name.
                    default:
                        {
                            throw new NotSupportedException($"Output {m_entity.OutputDataType} is not supported");
                        }
                }
            }
        }

        public override float GetValue(ILantariaStaticDataItem item)
        {
            var xmcItem = item as XmcScalarDataItem;


            // A null item also fails this test, so the method throws ArgumentException before the
            // cast result is used.
            if (!(item is XmcScalarDataItem))
            {
                throw new ArgumentException($"{nameof(item)} must be of type{nameof(XmcScalarDataItem)}.", nameof(item));
            }

            return xmcItem.Value;
        }

        #endregion
    }
}
