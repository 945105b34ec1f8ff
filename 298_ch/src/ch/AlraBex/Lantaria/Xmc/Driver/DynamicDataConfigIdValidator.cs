/*
 * Base for config-id validators over dynamic data, offering helpers that read the amplitude
 * conversion offset from an entity's dynamic processing block and fall back to 0 when the block is
 * not dynamic or has no input channel.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    internal abstract class DynamicDataConfigIdValidator : ConfigIdValidator
    {
        protected static float GetAmplitudeConversionOffset(IDataEntity dataEntity)
        {
            if (!(dataEntity.ProcessingBlock is XmcDynamicProcessingBlock dynamicProcessingBlock))
            {
                return default;
            }

            return GetAmplitudeConversionOffset(dynamicProcessingBlock);
        }

        protected static float GetAmplitudeConversionOffset(XmcDynamicProcessingBlock dynamicProcessingBlock)
        {
            if (dynamicProcessingBlock.InputChannel == null)
            {
                return default;
            }

            // Only the offset of the sensitivity unit's conversion to its reference unit is
            // returned; the scale factor is discarded.
            dynamicProcessingBlock.InputChannel.SensitivityPhysicalUnit.GetConversionToReferenceParameters(out float _, out float offset);
            return offset;
        }
    }
}
