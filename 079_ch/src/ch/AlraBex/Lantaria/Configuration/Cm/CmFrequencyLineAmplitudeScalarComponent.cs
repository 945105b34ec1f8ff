/*
 * Reads the amplitude out of frequency-line data items as a scalar component with a fixed
 * identifier and the amplitude dimension. The constructor rejects a null entity, and GetValue
 * rejects any item that is not a CmFrequencyLineDataItem.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Cm;
using ch.AlraBex.Lantaria.Properties;
using System;

namespace ch.AlraBex.Lantaria.Configuration.Cm
{
    /// <summary>
    /// Represents a scalar component that provides access to the amplitude of a frequency line within a spectrum.
    /// </summary>
    internal class CmFrequencyLineAmplitudeScalarComponent : ScalarComponent
    {
        /// <summary>
        /// Every instance shares this identifier, which is handed to the base constructor.
        /// </summary>
        private static readonly Guid _scalarGuid = new Guid("C20FB636-0D55-4A7B-8CE2-7AC4E3FE8B29");

        public override string Name
        {
            get { return Resource.CmScalarComponent_Amplitude; }
        }

        public CmFrequencyLineAmplitudeScalarComponent(IStaticDataEntity entity)
            : base(entity, _scalarGuid, ScalarComponentDimension.Amplitude)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }
        }

        public override float GetValue(ILantariaStaticDataItem item)
        {
            CmFrequencyLineDataItem frequencyLineDataItem = item as CmFrequencyLineDataItem;
            // A null item also fails this test, so it yields an ArgumentException rather than a
            // NullReferenceException on the cast result.
            if (!(item is CmFrequencyLineDataItem))
            {
                throw new ArgumentException(
                    "The item needs to be a CmFrequencyLineDataItem.", "item");
            }

            return frequencyLineDataItem.Value.Amplitude;
        }
    }
}
