namespace ch.AlraBex.Lantaria.Client.Series
{
    using System;

    //----------------------------------------------------------------------------
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

    /// <summary>
    /// A spectrum that holds the peak of incoming spectra from PeakHoldStart on.
    /// </summary>
    public interface ISpectrumPeakHoldSeries : ISpectrumSeries, IDynamicDataSeries<ILantariaSpectrumDataItem>
    {
        #region Public Properties

        /// <summary>
        ///     Get or set the SamplingMode used for the computation of the peak hold series
        /// </summary>
        SamplingMode SamplingMode { get; set; }

        SpectrumPeakHoldSeriesDataIdentifier PeakHoldDataIdentifier { get; }

        /// <summary>
        /// Null while no peak hold has begun.
        /// </summary>
        DateTime? PeakHoldStart { get; }

        #endregion
    }
}
