/*
 * Maps a data entity's runtime type to the class id used when exchanging measure data. It tests
 * the entity against a fixed sequence of entity types and returns the id tied to the first match.
 */
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;


namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    public static class DataEntityExtension
    {

        /// <summary>
        /// Get DataClassId For Intraconnection ( Measure Data )between MIC and XMC
        /// </summary>
        public static Xmc16DataClassId GetPrincipalModeDataClassId(this IDataEntity dataEntity)
        {
            // Checks run top to bottom and the first match returns, so an entity whose type
            // derives from an earlier-checked type gets that earlier id, and reordering the checks
            // can change results.
            if (dataEntity is XmcWaveformDataEntity)
            {
                return Xmc16DataClassId.Xmc16ScalarMachineThermoMeterGroup;
            }

            if (dataEntity is XmcShaftCenterlineDataEntity)
            {
                return Xmc16DataClassId.Xmc16ScalarPhaseSyncMicroGroup;
            }
            if (dataEntity is XmcStaticDataEntity)
            {
                return Xmc16DataClassId.Xmc16ScalarMeasurementValuesGroup;
            }

            if (dataEntity is XmcSpectrumDataEntity)
            {
                return Xmc16DataClassId.Xmc16ScalarMeasurementSpectrumGroup;
            }
            if (dataEntity is XmcOrbitDataEntity)
            {
                return Xmc16DataClassId.Xmc16VectorWaveformGroup;
            }

            if (dataEntity is XmcFilteredOrbitDataEntity)
            {
                return Xmc16DataClassId.Xmc16VectorSpectrumGroup;
            }

            if (dataEntity is XmcFullSpectrumDataEntity)
            {
                return Xmc16DataClassId.Xmc16VectorPhaseSyncMicroGroup;
            }

            // This check and the next both yield the absolute spectrum group id, so two entity
            // types share one class id.
            if (dataEntity is XmcDualShaftAbsoluteSpectrumDataEntity)
            {
                return Xmc16DataClassId.Xmc16ScalarMeasurementAbsoluteSpectrumGroup;
            }

            if (dataEntity is XmcOneSecondSpectralDataAggregationSpectrumDataEntity)
            {
                return Xmc16DataClassId.Xmc16ScalarMeasurementAbsoluteSpectrumGroup;
            }
            // Reached for any other type and for null, since an is test on null is false.
            return Xmc16DataClassId.NCC16MeasurementIntervalGroup;
        }
    }
}
