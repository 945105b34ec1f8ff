using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria;

public static partial class Extensions
{
    public static bool ContainsAll<TSource>(this IEnumerable<TSource> source, IEnumerable<TSource> values)
    {
        return values.All(source.Contains);
    }
}
