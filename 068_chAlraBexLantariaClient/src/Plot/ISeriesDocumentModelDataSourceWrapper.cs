using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Extends the base wrapper so a data source can report the physical quantities of amplitude
    /// and phase separately.
    /// </summary>
    internal interface ISeriesDocumentModelDataSourceWrapper4 :
       ISeriesDocumentModelDataSourceWrapper
    {
        PhysicalQuantity AmplitudePhysicalQuantity
        {
            get;
        }

        PhysicalQuantity PhasePhysicalQuantity
        {
            get;
        }
    }

    /// <summary>
    /// Extends the base wrapper with the sampling mode of the data source.
    /// </summary>
    internal interface ISeriesDocumentModelDataSourceWrapperEx : ISeriesDocumentModelDataSourceWrapper
    {
        SamplingMode SamplingMode
        {
            get;
        }
    }

    /// <summary>
    /// Lets a data source decide which split modes it supports and build the data filters for each
    /// of them.
    /// </summary>
    internal interface IMultiMetricFastBinaryDataSourceSupport
    {
        #region Métodos

        /// <summary>
        /// Filters out applicable series split mode descriptors
        /// </summary>
        /// <param name="seriesSplitModeDescriptor">Series split mode descriptor</param>
        /// <returns>True if applicable, false otherwise</returns>
        bool IsApplicable(ISeriesSplitModeDescriptor seriesSplitModeDescriptor);

        /// <summary>
        /// Creates filter descriptors
        /// </summary>
        /// <param name="seriesSplitModeDescriptor">Series split mode descriptor</param>
        /// <param name="useSharedData">True to use shared data, false otherwise</param>
        /// <returns>Filter descriptors</returns>
        IEnumerable<SeriesDataFilterDescriptors> CreateFilterDescriptors(ISeriesSplitModeDescriptor seriesSplitModeDescriptor, bool useSharedData);
        #endregion
    }
}
