using System;

namespace ch.AlraBex.Lantaria.Client.Series
{
    /// <summary>
    /// Defines the DC gap reference series.
    /// </summary>
    public interface IDcGapReferenceSeries : ISeries1Index, IDataSeries, IEquatable<IDataSeries>, ISeries, IDisposable
    {
        /// <summary>
        /// Will occur when <see cref="DcGapReferenceX"/> or <see cref="DcGapReferenceY"/> values has changed.
        /// </summary>
        event EventHandler<IDcGapReferenceSeries, System.EventArgs> DcGapReferenceDataChanged;

        /// <summary>
        /// Gets the DC gap reference for a specific ordered element at <paramref name="index"/>.
        /// </summary>
        /// <param name="index">The ordered element's index.</param>
        /// <param name="dcGapReferenceX">The DC gap reference for the X channel.</param>
        /// <param name="dcGapReferenceY">The DC gap reference for the Y channel.</param>
        /// <returns><c>True</c>, on success; otherwise, <c>False</c>.</returns>
        bool GetDcGapReference(double index, out float dcGapReferenceX, out float dcGapReferenceY);

        /// <summary>
        /// Gets the most recent DC gap reference for a specific ordered element.
        /// </summary>
        /// <param name="dcGapReferenceX">The DC gap reference for the X channel.</param>
        /// <param name="dcGapReferenceY">The DC gap reference for the Y channel.</param>
        /// <returns><c>True</c>, on success; otherwise, <c>False</c>.</returns>
        bool GetDcGapReference(out float dcGapReferenceX, out float dcGapReferenceY);

        /// <summary>
        /// Updates the DC gap reference values from a specific ordered element at <paramref name="index"/>.
        /// </summary>
        /// <param name="index">The ordered element's index.</param>
        void SetDcGapReference(double index);
    }
}
