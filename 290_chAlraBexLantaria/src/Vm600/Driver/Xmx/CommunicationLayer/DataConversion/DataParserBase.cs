/*
 * Works out the amplitude conversion offset for a data entity. When the entity's processing block
 * is an XmxDynamicProcessingBlock with an input channel, it takes the offset from that channel's
 * sensitivity unit conversion to the reference unit. In every other case it returns 0, meaning no
 * shift.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xnp.Xmx.PacketDescription;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.CommunicationLayer.DataConversion
{
    internal abstract class DataParserBase : XmxConfigIdValidator
    {
        protected DataParserBase()
        {
            
        }

        protected static float GetAmplitudeConversionOffset(IDataEntity dataEntity)
        {
            var dynamicProcessingBlock = dataEntity.ProcessingBlock as XmxDynamicProcessingBlock;
            if (dynamicProcessingBlock == null)
            {
                return 0;
            }

            return GetAmplitudeConversionOffset(dynamicProcessingBlock);
        }


        protected static float GetAmplitudeConversionOffset(XmxDynamicProcessingBlock dynamicProcessingBlock)
        {
            // Without an input channel there is no sensitivity unit to convert from, so the method
            // returns a zero offset.
            if (dynamicProcessingBlock.InputChannel != null)
            {
                float scaleFactor, offset;
                dynamicProcessingBlock.InputChannel.SensitivityPhysicalUnit.GetConversionToReferenceParameters(
                    out scaleFactor,
                    out offset);

                // Only the offset is used; the scale factor is dropped.
                return offset;
            }

            return 0;
        }
    }
}
