using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataRepository;
using System;
using System.Collections.Generic;

namespace Lantaria.DataManagement.Hdf.Purge.Purgers
{
    public interface IRepositoryPurger
    {
        int TypeCount { get; }

        bool CanPurge();

        PurgeStatistics Purge();

        IEnumerable<Tuple<DataRepositoryContentIdentifier, DataType>> GetTypesToPurge();
    }
}
