/*
 * Wraps a CSV separator choice so that a combo box shows its localized text and treats two items
 * as equal when they hold equal separator values.
 */
using ch.AlraBex.Lantaria.Client.DataHandling.Export;

namespace ch.AlraBex.Lantaria.Client.Plot;

public class CsvSeparatorCharComboboxItem
{
    public CsvSeparatorChar CsvSeparatorChar { get; }
    public CsvSeparatorCharComboboxItem(CsvSeparatorChar csvSeparatorChar)
    {
        this.CsvSeparatorChar = csvSeparatorChar;
    }

    public override string ToString()
    {
        return CsvSeparatorChar.ToLocalizedString();
    }

    /// <summary>
    /// Hashes only the wrapped separator, keeping hashing consistent with Equals.
    /// </summary>
    public override int GetHashCode()
    {
        return CsvSeparatorChar.GetHashCode();
    }

    public override bool Equals(object? obj)
    {
        // Any object that is not an item becomes null here.
        return Equals(obj as CsvSeparatorCharComboboxItem);
    }

    public bool Equals(CsvSeparatorCharComboboxItem? obj)
    {
        return obj?.CsvSeparatorChar == CsvSeparatorChar;
    }
}
