/*
 * Defines a small mutable value type that holds two public integers.
 */
namespace Lantaria.DataRepository.Database.Hydro.Database.SqlServer
{
    /// <summary>
    /// Being a struct, assigning it copies both fields rather than sharing them.
    /// </summary>
    struct IntegerPair
        {
    public int First;
    public int Second;
    }
}
