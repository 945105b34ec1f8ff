namespace ch.AlraBex.Lantaria.Validation;

/// <summary>
/// Enumeration defining the possible comparison to make between two values
/// in a validation process.
/// </summary>
public enum ValueComparisonType
{
    /// <summary>
    /// The actual value MUST BE GREATER than the threshold.
    /// </summary>
    Greater = 0,
    /// <summary>
    /// The actual value MUST BE GREATER OR EQUALS than the threshold.
    /// </summary>
    GreaterOrEquals,
    /// <summary>
    /// The actual value MUST BE EQUALS to the threshold.
    /// </summary>
    Equals,
    /// <summary>
    /// The actual value MUST BE LESS OR EQUALS than the threshold.
    /// </summary>
    LessOrEquals,
    /// <summary>
    /// The actual value MUST BE LESS than the threshold.
    /// </summary>
    Less,
    /// <summary>
    /// The actual value MUST BE NOT EQUALS than the threshold.
    /// </summary>
    NotEquals
}
