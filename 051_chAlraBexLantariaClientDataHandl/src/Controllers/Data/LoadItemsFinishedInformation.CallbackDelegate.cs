/*
 * Declares an internal void callback type taking one LoadItemsFinishedInformation argument.
 */
namespace ch.AlraBex.Lantaria.Client.DataHandling.Controllers.Data
{
    internal delegate void LoadItemsFinishedCallback(LoadItemsFinishedInformation loadItemsFinishedInformation);
}
