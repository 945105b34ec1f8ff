/*
 * Declares what every communication server adapter shares: a name, a phase rectifier, a set of
 * default unit preferences and the fieldbus address base type.
 */
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    public interface ICommunicationInterfaceServerAdapter
    {
        string Name { get; }
        Rectifier PhaseRectifier { get; set; }
        HashSet<UnitPreference> DefaultUnits { get; }
        AddressBaseType FieldbusAddressBaseType { get; set; }
    }
}
