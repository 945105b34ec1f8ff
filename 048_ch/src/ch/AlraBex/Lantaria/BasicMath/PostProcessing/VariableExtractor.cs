/*
 * Base helper that converts a measured value from the entity's measured rectifier to its preferred
 * one.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.BasicMath.PostProcessing;

public abstract class VariableExtractor
{ 
    protected float ConvertToPreferredRectifier(float value, IDataEntity dataEntity)
    {
        // Conversion needs both rectifiers; if either is missing, the value is returned unchanged.
        if (dataEntity.MeasuredDataRectifier != null && dataEntity.PreferredRectifier != null)
        {
            return dataEntity.MeasuredDataRectifier.ConvertTo(dataEntity.PreferredRectifier, value);
        }

        return value;
    }
}
