/// <summary>
/// Separator between the columns of a text table.
/// </summary>
internal enum ColumnSeparator
{
    /// <summary>
    /// Comma is the default value, zero.
    /// </summary>
    Comma = 0,

    Semicolon,

    Tab,

    Other
}
