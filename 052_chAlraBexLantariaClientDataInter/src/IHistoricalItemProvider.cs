/*
 * Base contract for providers that deliver historical items of one ILantariaItem class type
 * through an event.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces
{
    public interface IHistoricalItemProvider<TItem> : IProvider
        where TItem : class, ILantariaItem
    {
        event System.EventHandler<HistoricalItemReceivedEventArgs<TItem>> HistoricalItemReceived;
    }
}
