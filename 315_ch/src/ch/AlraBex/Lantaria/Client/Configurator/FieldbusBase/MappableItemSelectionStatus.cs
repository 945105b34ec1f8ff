/*
 * Mutable selection flag shared by a leaf and the root's list.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase
{
    public class MappableItemSelectionStatus
    {
        public bool Status { get; set; }
    }
}
