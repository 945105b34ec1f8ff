/*
 * Holds the purger factory that marks a plugin as able to purge. PurgeOperations treats a null
 * factory as no purge support.
 */
#region

using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;

#endregion

namespace ch.AlraBex.Lantaria.DataManagement;

public sealed class PurgePlugin
{
    public IDataRepositoryPurgerFactory DataRepositoryPurgerFactory { get; }

    public PurgePlugin(IDataRepositoryPurgerFactory dataRepositoryPurgerFactory)
    {
        DataRepositoryPurgerFactory = dataRepositoryPurgerFactory;
    }
}
