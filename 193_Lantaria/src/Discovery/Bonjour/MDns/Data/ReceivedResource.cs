/*
 * Carries the resource records read from one incoming message, together with its sender and the
 * local interface it arrived on.
 */
using System.Net;
using Lantaria.Discovery.Bonjour.DataModel.Ressources;

namespace Lantaria.Discovery.Bonjour.MDns.Data;

public class ReceivedResource
{
    public IPAddress LocalInterface { get; set; }
    public Source Source { get; set; }
    public IEnumerable<IResource> Resources { get; set; }
}
