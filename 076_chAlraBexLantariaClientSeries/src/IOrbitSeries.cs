namespace ch.AlraBex.Lantaria.Client.Series
{
    using System;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

    /// <summary>
    /// Defines the orbit series.
    /// </summary>
    public interface IOrbitSeries : IDynamicDataSeries<ILantariaOrbitDataItem>, IDynamicDataSeries,
        ISeries1Index, IDataSeries, IEquatable<IDataSeries>, ISeries, IDisposable,
        ISeriesWithKeyPhasor
    {
        /// <summary>
        /// Gets the orbit series configuration.
        /// </summary>
        OrbitSeriesConfiguration OrbitSeriesConfiguration { get; }
    }
}
