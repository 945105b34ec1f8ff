/*
 * Reads the amplitude conversion offset for a data entity. If its processing block is a
 * DmsXtranProcessingBlock whose input channel carries a sensitivity unit, it returns the offset of
 * that unit's conversion to its reference unit. It returns 0 in every other case.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetData;

namespace ch.AlraBex.Lantaria.Dms.Driver;

internal class DataParser : ConfigIdValidator
{
    public static float GetAmplitudeConversionOffset(IDataEntity dataEntity)
    {
        if (dataEntity.ProcessingBlock is not DmsXtranProcessingBlock dmsXtranProcessingBlock)
        {
            return 0f;
        }

        return GetAmplitudeConversionOffset(dmsXtranProcessingBlock);
    }

    public static float GetAmplitudeConversionOffset(DmsXtranProcessingBlock dmsXtranProcessingBlock)
    {
        if (dmsXtranProcessingBlock.InputChannel is Configuration.Dms.IDmsSensitivityInputChannel dmsSensitivityInputChannel)
        {
            // Only the offset is kept; the conversion factor output is discarded.
            dmsSensitivityInputChannel.SensitivityPhysicalUnit.GetConversionToReferenceParameters(out var _, out var offset);
            return offset;
        }

        return 0f;
    }

    public DataParser(int configId)
        : base(configId)
    { }
}
