/*
 * Declares what a card in a VM600 rack exposes, and extends it for cards whose manager can be set.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using System.Net;

namespace ch.AlraBex.Lantaria.Common.Configuration.Vm600
{
    /// <summary>
    /// Who manages a card: the server, another card in the same rack, or something external.
    /// </summary>
    public enum Vm600ManagedByMode
    {
        Server,
        OtherCardInRack,
        External
    }

    public interface IVm600RackCompatibleCard : IConfigurationNode
    {
        Vm600Rack Rack { get; }

        int SlotNumber { get; }

        string SerialNumber { get; }
    }

    public interface IVm600ManageableCard : IVm600RackCompatibleCard
    {
        Vm600ManagedByMode ManagedByMode { get; set; }

        IVm600CardManager ManagedBy { get; set; }

        IPAddress ManagementIpAddress { get; set; }
    }
}
