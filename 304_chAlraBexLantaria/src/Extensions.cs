#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace ch.AlraBex.Lantaria;

/// <summary>
/// Collection helpers.
/// </summary>
public static partial class Extensions
{
    //allows null source, where Enumerable.Aggregate does not.
    //for Generic collections returns an empty list if aggregation is not possible
    public static TSource AggregateSafe<TSource>(this IEnumerable<TSource> source, Func<TSource, TSource, TSource> func)
    {
        if (source != null && source.Any())
        {
            return source.Aggregate(func);
        }

        // For a generic TSource, the empty result is a new List of its first type argument; the
        // cast throws if TSource is not assignable from that list.
        if (typeof(TSource).IsGenericType)
        {
            return (TSource) CreateGeneric(typeof(List<>), typeof(TSource).GetGenericArguments()[0]);
        }

        return default;
    }

    private static object CreateGeneric(Type generic, Type innerType, params object[] args)
    {
        System.Type[] typeArguments = new System.Type[1] { innerType };
        System.Type type = generic.MakeGenericType(typeArguments);
        return Activator.CreateInstance(type, args);
    }

}
