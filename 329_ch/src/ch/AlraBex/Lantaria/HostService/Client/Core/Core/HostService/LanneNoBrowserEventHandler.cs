/*
 * Signature for browser events, passing the raising browser and its arguments.
 */
namespace ch.AlraBex.Lantaria.HostService.Client.Core.Core.HostService
{
  public delegate void LanneNoBrowserEventHandler(IHostServiceBrowser sender, LanneNoBrowserEventArgs args);
}
