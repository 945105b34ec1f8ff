using ch.AlraBex.Lantaria.Client.DalneTorsCommon.DataTypes;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.ValueIndicator
{
    public static class MimicValueIndicatorUtils
    {
        public static bool IsPhysicalDimensionSupported(IDataEntity dataEntity, PhysicalDimension dimension)
        {
            return GetPhysicalQuantityAndDefaultUnit(dataEntity, dimension, out _) != null;
        }

        public static PhysicalQuantity GetPhysicalQuantityAndDefaultUnit(IDataEntity dataEntity, PhysicalDimension dimension, out Unit defaultUnit)
        {
            defaultUnit = null;
            if (dataEntity == null)
            {
                return null;
            }

            switch (dimension)
            {
                case PhysicalDimension.Phase:
                    if (dataEntity is IVectorDataEntity vectorDataEntity && vectorDataEntity.PhasePhysicalQuantity != null)
                    {
                        defaultUnit = vectorDataEntity.PhasePhysicalQuantity.DefaultUnit;
                        return vectorDataEntity.PhasePhysicalQuantity;
                    }
                    return null;
                case PhysicalDimension.Frequency:
                    if (dataEntity is IFrequencyLineDataEntity frequencyLineDataEntity && frequencyLineDataEntity.FrequencyPhysicalQuantity != null)
                    {
                        defaultUnit = frequencyLineDataEntity.FrequencyPhysicalQuantity.DefaultUnit;
                        return frequencyLineDataEntity.FrequencyPhysicalQuantity;
                    }
                    return null;
                default:
                    defaultUnit = dataEntity.DefaultUnit;
                    return dataEntity.PhysicalQuantity;
            }
        }

        public static Rectifier GetRectifier(IDataEntity dataEntity, PhysicalDimension dimension)
        {
            if (dataEntity == null)
            {
                return null;
            }

            if (dimension == PhysicalDimension.Phase)
            {
                return dataEntity is IVectorDataEntity vectorDataEntity ? vectorDataEntity.PhaseMeasuredDataRectifier : null;
            }

            return dataEntity.MeasuredDataRectifier;
        }
    }
}
