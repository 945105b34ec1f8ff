using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;

namespace ch.AlraBex.Lantaria.Configuration
{
    internal static class Mpc4g2MetaData
    {
        #region Public Static Properties
        /// <summary>
        /// Built from the input channels of the entity; the data item is not used.
        /// </summary>
        public static MetaDataInfo Sensitivity { get; } = new MetaDataInfo<string>(MetaDataProvider.Sensitivity, false, ExtractSensitivity);
        public static MetaDataInfo SignalOrigin { get; } = new MetaDataInfo<string>(MetaDataProvider.SignalOrigin, false, ExtractSignalOrigin);
        public static MetaDataInfo SamplingMode { get; } = new MetaDataInfo<SamplingMode>(MetaDataProvider.SamplingMode, false, ExtractSamplingMode);
        public static MetaDataInfo Bandwidth { get; } = new MetaDataInfo<PhysicalValue>(MetaDataProvider.Bandwidth, false, ExtractBandwidth);
        /// <summary>
        /// No initializer in this class; stays null unless assigned elsewhere.
        /// </summary>
        public static MetaDataInfo WaveformResolution { get; private set; }
        public static MetaDataInfo SpectrumResolution { get; private set; }
        public static MetaDataInfo BandStart { get; } = new MetaDataInfo<PhysicalValue>(MetaDataProvider.BandStart, false, ExtractBandStart);
        public static MetaDataInfo BandStop { get; } = new MetaDataInfo<PhysicalValue>(MetaDataProvider.BandStop, false, ExtractBandStop);
        public static MetaDataInfo WindowType { get; private set; }
        #endregion
        #region Public Static Methods

        public static string ExtractSensitivity(IDataEntity dataEntity, ILantariaDataItem dataItem)
        {
            // Distinct joins several identical channels into one label, while different
            // sensitivities are joined with "-". No dynamic channel gives an empty string.
            var sensitivities = ExtractInputChannels<Mpc4g2DynamicInputChannel>(dataEntity).Select(ExtractSensitivity).Distinct().ToArray();

            return string.Join("-", sensitivities);
        }
        /// <summary>
        /// Extracts the signal origin from the dynamic input details of the data entity.
        /// </summary>
        /// <param name="dataEntity">The data entity, cast into appropriate MGC device.</param>
        /// <param name="dataItem">The data item from the device.  Not used by this extractor.</param>
        /// <returns>The label to apply to the value.</returns>
        public static string ExtractSignalOrigin(IDataEntity dataEntity, ILantariaDataItem dataItem)
        {
            
            var dynamicInputs = ExtractInputChannels<Mpc4g2DynamicInputChannel>(dataEntity);
            var auxiliaryInputs  = ExtractInputChannels<Mpc4g2AuxiliaryInputChannel>(dataEntity);
            // Dynamic and auxiliary origins are merged without duplicates. Every auxiliary channel
            // yields the same label.
            var signalOrigins = dynamicInputs.Select(ExtractSignalOrigin).Union(auxiliaryInputs.Select(ExtractSignalOrigin)).Distinct().ToArray();
            return string.Join("-", signalOrigins);
        }

        /// <summary>
        /// Extracts the sampling mode from the data entity.
        /// </summary>
        /// <param name="dataEntity">The data entity, cast into appropriate MGC device.</param>
        /// <param name="dataItem">The data item from the device.  Not used by this extractor.</param>
        /// <returns>The sampling mode in effect.</returns>
        public static SamplingMode ExtractSamplingMode(IDataEntity dataEntity, ILantariaDataItem dataItem)
        {
            try
            {
                // Non-dynamic entities fail the cast; the error is rethrown as ArgumentException
                // with a readable message.
                return ((IDynamicDataEntity)dataEntity).Sampling.Mode;
            }
            catch (InvalidCastException)
            {
                throw new ArgumentException(Lantaria.Vm600.Properties.Resources.Mpc4g2MetaData_ExtractSamplingMode_Not_a_dynamic_data_entity);
            }
        }

        /// <summary>
        /// Extracts the bandwidth.
        /// </summary>
        /// <param name="dataEntity">The data entity, cast into appropriate MGC device.</param>
        /// <param name="dataItem">The data item from the device.  Not used by this extractor.</param>
        /// <returns>The bandwidth of the sampling settings.</returns>
        public static PhysicalValue ExtractBandwidth(IDataEntity dataEntity, ILantariaDataItem dataItem)
        {
            try
            {
                return ((IDynamicDataEntity)dataEntity).Sampling.BandwidthPhysicalValue;
            }
            catch (InvalidCastException)
            {
                throw new ArgumentException(Lantaria.Vm600.Properties.Resources.Mpc4g2MetaData_ExtractBandwidth_Not_a_dynamic_data_entity);
            }
        }

        public static PhysicalValue ExtractBandStart(IDataEntity dataEntity, ILantariaDataItem dataItem)
        {
            try
            {
                // Always throws NotSupportedException, which the InvalidCastException handler does
                // not catch.
                throw new NotSupportedException();
            }
            catch (InvalidCastException)
            {
                throw new ArgumentException(Lantaria.Vm600.Properties.Resources.Mpc4g2MetaData_ExtractBandStart_Not_a_dynamic_data_entity);
            }
        }

        public static PhysicalValue ExtractBandStop(IDataEntity dataEntity, ILantariaDataItem dataItem)
        {
            try
            {
                throw new NotSupportedException();
            }
            catch (InvalidCastException)
            {
                throw new ArgumentException(Lantaria.Vm600.Properties.Resources.Mpc4g2MetaData_ExtractBandStop_Not_a_dynamic_data_entity);
            }
        }

        /// <summary>
        /// Is the Mpc4 dynamic input from a given direct input channel
        /// </summary>
        /// <returns>True when the dynamic input is from a given direct input channel</returns>
        public static bool IsFromInputChannel<T>(Mpc4g2DataEntity dataEntity) where T : Mpc4g2InputChannel
        {
            // True when the point itself, or any single point of a multi-point, is of type T.
            return ExtractInputChannels<T>(dataEntity).Any();
        }

        #endregion

        #region Private Static Methods

        private static List<T> ExtractInputChannels<T>(IDataEntity dataEntity) where T: Mpc4g2InputChannel
        {
            var inputChannels = new List<T>();
            // A point that is neither T nor a multi-point gives an empty list, never null.
            switch (dataEntity.Point)
            {
                case T singlePoint:
                    inputChannels.Add(singlePoint);
                    break;

                case IMultiPoint multiPoint:
                    // Single points of other channel types are skipped.
                    inputChannels.AddRange(multiPoint.SinglePoints.OfType<T>());
                    break;
            }
            return inputChannels;
        }

        private static string ExtractSensitivity(Mpc4g2DynamicInputChannel inputChannel)
        {
            // Formats as value, electrical unit, "/", physical unit, for example "100mV/g".
            return $"{inputChannel.SensitivityElectricalValue.Value}{inputChannel.SensitivityElectricalValue.Unit.Symbol}/{inputChannel.SensitivityPhysicalUnit.Symbol}";
        }

        private static string ExtractSignalOrigin(Mpc4g2DynamicInputChannel inputChannel)
        {
            return inputChannel.InputId.ToLocalizedString();
        }
        private static string ExtractSignalOrigin(Mpc4g2AuxiliaryInputChannel inputChannel)
        {
            // Auxiliary channels carry no input id, so a fixed resource label is used.
            return Lantaria.Vm600.Properties.Resources.Mpc4g2DcInputId_Channel;
        }
        #endregion
    }
}
