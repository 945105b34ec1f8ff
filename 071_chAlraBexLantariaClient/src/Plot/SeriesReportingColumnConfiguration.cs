using System.Collections.Generic;
using System.Globalization;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// The column configuration for a reporting data table.
    /// </summary>
    /// <typeparam name="T">The type of the column values.</typeparam>
    public class SeriesReportingColumnConfiguration<T>
    {
        /// <summary>
        /// The series this column is linked to. This is a detail series, not a source series.
        /// </summary>
        public ISeries1Index Series1Index                   { get; }

        /// <summary>
        /// The type of data the column contains (Y, X, Order, Phase, ...).
        /// </summary>
        public SeriesDimensionType SeriesDimensionType      { get; }

        /// <summary>
        /// The values referenced by timestamps, if applicable.
        /// </summary>
        public Dictionary<T,float> ValuesByReference { get; set; }

        /// <summary>
        /// The index of the data column reflected by this column configuration.
        /// </summary>
        public int ColumnIndex                              { get; }

        /// <summary>
        /// The index of the detail series.
        /// </summary>
        public int SeriesIndex                              { get; }

        /// <summary>
        /// The default constructor. This is required for the [de]serialization process.
        /// </summary>
        public SeriesReportingColumnConfiguration() : this(null, null, int.MinValue, 0, new Dictionary<T, float>())
        {
        }

        /// <summary>
        /// Instantiates a new <see cref="SeriesReportingColumnConfiguration{T}"/>.
        /// </summary>
        public SeriesReportingColumnConfiguration(ISeries1Index series1Index, SeriesDimensionType seriesDimensionType, int columnIndex, int seriesIndex, Dictionary<T, float> valuesByTimeStamp)
        {
            // Null series or dimension is accepted, as the parameterless constructor shows.
            // Equality, hashing and ToString handle nulls.
            Series1Index = series1Index;
            SeriesDimensionType = seriesDimensionType;
            ColumnIndex = columnIndex;
            SeriesIndex = seriesIndex;
            // The dictionary is stored by reference and not copied.
            ValuesByReference = valuesByTimeStamp;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Uses the same three fields as Equals. SeriesIndex and the values are left out, so
            // configurations differing only in those match. Example with null series and dimension
            // and ColumnIndex 0: 12 * (24 + 13) * 24 = 10656. The product may overflow, which
            // wraps silently in an unchecked context.
            return ((Series1Index?.GetHashCode()??12)) * (24 + (SeriesDimensionType?.GetHashCode()??13)) * (24 + ColumnIndex);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as SeriesReportingColumnConfiguration<T>);
        }

        /// <summary>
        /// Tests if this is equal to the provided <paramref name="obj"/>.
        /// </summary>
        /// <param name="obj">The object to compare with this.</param>
        /// <returns><see langword="true"/> if the <paramref name="obj"/> and this instance are equal, <see langword="false"/> otherwise.</returns>
        public bool Equals(SeriesReportingColumnConfiguration<T> obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Static object.Equals handles null on either side. SeriesIndex and ValuesByReference
            // play no part in equality.
            return Equals(Series1Index, obj.Series1Index) && Equals(SeriesDimensionType, obj.SeriesDimensionType) && ColumnIndex == obj.ColumnIndex;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // Gives the count of values, not their contents, and formats it culture-independently.
            return $"Series ='{(Series1Index == null ? "[null]" : Series1Index.Name)}', Dimension = '{(SeriesDimensionType == null ? "[null]" : SeriesDimensionType.Name)}', SeriesIndex = {SeriesIndex}, ColumnIndex = {ColumnIndex}, Values in dictionary ='{(ValuesByReference == null ? "[null]" : ValuesByReference.Count.ToString(CultureInfo.InvariantCulture))}'";
        }
    }
}
