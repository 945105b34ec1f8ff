using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    /// <summary>
    /// A base class for common utility operations performed by various related <see cref="ConfigIdValidator"/> 
    /// implementations.
    /// </summary>
    abstract class AmplitudeOffsetValidatorBase : ConfigIdValidator
    {
        /// <summary>
        /// Gets the amplitude conversion offset for a <see cref="IDataEntity"/> that is assumed to have an 
        /// <see cref="Configuration.Xmc.XmcDynamicProcessingBlock"/>.
        /// </summary>
        /// <param name="dataEntity"></param>
        /// <returns></returns>
        protected static float GetAmplitudeConversionOffset(IDataEntity dataEntity)
        {
            // The "as" cast yields null for any other or missing processing block type, which maps
            // to an offset of 0 rather than an exception.
            var xmcDynamicProcessingBlock = dataEntity.ProcessingBlock as XmcDynamicProcessingBlock;
            return xmcDynamicProcessingBlock == null ? 0f : GetAmplitudeConversionOffset(xmcDynamicProcessingBlock);
        }
        /// <summary>
        /// Gets the amplitude conversion offset for specified <see cref="Configuration.Xmc.XmcDynamicProcessingBlock"/>.
        /// </summary>
        /// <param name="dynamicProcessingBlock">The <see cref="Configuration.Xmc.XmcDynamicProcessingBlock"/> to 
        /// retrieve offset for.</param>
        /// <returns>Returns 0 if there is no <see cref="XmcDynamicProcessingBlock.InputChannel"/> associated with 
        /// provided <paramref name="dynamicProcessingBlock"/>, or otherwise returns the calculated offset.</returns>
        protected static float GetAmplitudeConversionOffset(XmcDynamicProcessingBlock dynamicProcessingBlock)
        {
            var valuePhysicalAmplitude = 0f;
            var offset = 0f;
            // Without an input channel there is no sensitivity unit to read, so the initial 0
            // offset is returned.
            if (dynamicProcessingBlock.InputChannel != null)
            {
                // Only the offset output is returned; the scale factor written to
                // valuePhysicalAmplitude is discarded, so callers get the additive term of the
                // conversion to the reference unit.
                dynamicProcessingBlock.InputChannel.SensitivityPhysicalUnit.GetConversionToReferenceParameters(out valuePhysicalAmplitude, out offset);
            }
            return offset;
        }
    }
}
