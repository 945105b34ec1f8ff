/*
 * Immutable result of reading one field, created only through its three factories because the
 * constructor is private.
 */
namespace ch.AlraBex.Lantaria.Csv
{
  public sealed class CsvReadValue<T> : ICsvValue<T>
  {
    #region Private Constructors

    private CsvReadValue()
    {
    }

    #endregion Private Constructors

    #region Public Properties

    public bool IsValuePresent { get; private set; }
    public T ReadValue { get; private set; }

    public T Value { get; private set; }

    #endregion Public Properties

    #region Public Methods

    /// <summary>
    /// Used when the column is absent from the file: nothing is present and both values are
    /// default.
    /// </summary>
    public static CsvReadValue<T> GetMissingColumn()
    {
      return new CsvReadValue<T>
      {
        IsValuePresent = false,
        ReadValue = default,
        Value = default
      };
    }

    public static CsvReadValue<T> GetWithValue(T finalValue, T readValue)
    {
      return new CsvReadValue<T>
      {
        IsValuePresent = true,
        ReadValue = readValue,
        Value = finalValue
      };
    }

    /// <summary>
    /// Used when the text is empty: Value carries the fallback chosen by the field while ReadValue
    /// stays default, so callers can tell a read value from a substituted one.
    /// </summary>
    public static CsvReadValue<T> GetNoValue(T finalValue)
    {
      return new CsvReadValue<T>
      {
        IsValuePresent = false,
        ReadValue = default,
        Value = finalValue
      };
    }

    #endregion Public Methods
  }
}
