/*
 * Mutable selection flag, shared by reference between a leaf and the root's list.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    public class MappableItemSelectionStatus
    {
        public bool Status { get; set; }
    }
}
