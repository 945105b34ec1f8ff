namespace ch.AlraBex.Lantaria.Client.Series
{
  /// <summary>
  /// Defines a range for a specific <see cref="SeriesDimensionType"/>.
  /// </summary>
  /// <typeparam name="T"></typeparam>
  public class SeriesDimensionRange<T> : ISeriesDimensionRange
    where T : struct
  {
    /// <summary>
    /// Gets the series dimension type.
    /// </summary>
    public SeriesDimensionType SeriesDimensionType { get; private set; }
    /// <summary>
    /// Gets the minimum range value of the series dimension type.
    /// </summary>
    public T MinValue { get; private set; }
    /// <summary>
    /// Gets the maximum range value of the series dimension type.
    /// </summary>
    public T MaxValue { get; private set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="SeriesDimensionRange&lt;T&gt;"/> class.
    /// </summary>
    /// <param name="seriesDimensionType">Type of the series dimension.</param>
    /// <param name="minValue">The minimum value.</param>
    /// <param name="maxValue">The maximum value.</param>
    public SeriesDimensionRange(SeriesDimensionType seriesDimensionType, T minValue, T maxValue)
    {
      // The bounds are stored as given; nothing enforces MinValue <= MaxValue.
      SeriesDimensionType = seriesDimensionType;
      MinValue = minValue;
      MaxValue = maxValue;
    }
  }
}
