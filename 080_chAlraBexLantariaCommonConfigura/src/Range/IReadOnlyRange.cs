/*
 * Read-only Min/Max range over any type, with a membership test and validity checks.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Range
{
    public interface IReadOnlyRange<T>
    {
        T Min { get; }
        T Max { get; }

        bool IsValueInRange(T value);

        bool IsValid { get; }

        bool IsValidOrEmpty { get; }
    }
}
