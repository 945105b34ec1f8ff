/*
 * Configuration node that holds the collection of cards it manages and can renew its id.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Vm600
{
    public interface IVm600CardManager : IConfigurationNode, IRenewIdAble
    {
        ItemCollection<IVm600ManageableCard> ManagedCards { get; }
    }
}
