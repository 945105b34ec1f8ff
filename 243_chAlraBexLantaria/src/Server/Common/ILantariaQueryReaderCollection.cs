/*
 * Indexed, countable, enumerable set of ILantariaQueryReader<T> instances with a Contains check; T
 * must be a class implementing ILantariaItem.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Server.Common
{
    public interface ILantariaQueryReaderCollection<T> : IEnumerable<ILantariaQueryReader<T>>
        where T : class, ILantariaItem
    {
        ILantariaQueryReader<T> this[ int index ] { get; }

        int Count { get; }

        bool Contains( ILantariaQueryReader<T> queryReader );
    }
}
