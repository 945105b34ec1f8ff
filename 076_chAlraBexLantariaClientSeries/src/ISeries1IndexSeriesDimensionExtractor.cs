/*
 * Extends the dimension extractor with reads for one-index series. Single values are read at a
 * double index, optionally bounded by an integer begin and end index, and whole arrays can be read
 * too. Fsd, decibel and decibel Fsd variants are included, along with the reverse lookup from a
 * value to an index.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    //----------------------------------------------------------------------------
    using ch.AlraBex.Lantaria;

    public interface ISeries1IndexSeriesDimensionExtractor : ISeriesDimensionExtractor
    {
        #region Public Methods
        bool GetValue<T>(double index, out T value);

        bool GetValue<T>(double index, int beginIndex, int endIndex, out T value);

        T[] GetValues<T>();

        bool GetFsdValue(double index, out float fsdValue);

        bool GetFsdValue(double index, int beginIndex, int endIndex, out float fsdValue);

        float[] GetFsdValues();

        /// <summary>
        /// Returns an IndexMode instead of a bool, so the caller can tell whether the value is out
        /// of range, on a data point, or between two points.
        /// </summary>
        IndexMode GetIndex<T>(T value, out double index);

        IndexMode GetIndex<T>(T value, int beginIndex, int endIndex, out double index);

        bool GetDecibelValue<T>(double index, out T decibelValue);

        T[] GetDecibelValues<T>();

        bool GetDecibelFsdValue(double index, out float decibelFsdValue);

        float[] GetDecibelFsdValues();

        #endregion
    }
}
