/*
 * Callback type for methods that take one LoadItemsFinishedInformation argument and return
 * nothing.
 */
namespace ch.AlraBex.Lantaria.Client.DataHandling.Repositories
{
    internal delegate void LoadItemsFinishedHandler(ch.AlraBex.Lantaria.Client.DataHandling.Controllers.Data.LoadItemsFinishedInformation loadItemsFinishedInformation);
}
