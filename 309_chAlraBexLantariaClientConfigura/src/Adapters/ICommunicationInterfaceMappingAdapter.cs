/*
 * Declares the members every mapping adapter shares: sort order, the unit and rectifier with their
 * defaults and display names, editability flags, the mapped item, the configuration view, the
 * default-value flag and whether the minimum/maximum range can be edited.
 */
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters
{
    public interface ICommunicationInterfaceMappingAdapter
    {
        double SortId { get; set; }
        Unit Unit { get; set; }
        Unit DefaultUnit { get; }
        string UnitName { get; }
        Rectifier Rectifier { get; set; }
        Rectifier PreferredRectifier { get; }
        string RectifierName { get; }
        PhysicalQuantity PhysicalQuantity { get; }
        bool UnitEditable { get; }
        bool RectifierEditable { get; }
        ICommunicationInterfaceMappableItem CommunicationInterfaceMappableItem { get; set; }
        Lantaria.Common.Configuration.ConfigurationView View { get; set; }
        bool UseDefaultValue { get; }

        string ConfigurationNodeName { get; }
        bool MinimumMaximumRangeEditable { get; }

    }
}
