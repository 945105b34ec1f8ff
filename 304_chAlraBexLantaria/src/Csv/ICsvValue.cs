/*
 * A read-only CSV cell value with a flag telling whether the value was present; it is covariant in
 * T.
 */
namespace ch.AlraBex.Lantaria.Csv
{
    public interface ICsvValue<out T>
    {
        bool IsValuePresent { get; }

        T Value { get; }
    }
}
