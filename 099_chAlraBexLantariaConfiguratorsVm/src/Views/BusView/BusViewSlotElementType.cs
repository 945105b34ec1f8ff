/*
 * Classifies a bus-view slot as unknown, empty, or by its place among connected slots.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.BusView;

public enum BusViewSlotElementType
{
    Unknown = 0,
    Empty = 1,
    FirstConnectedSlot = 2,
    ConnectedSlot = 3,
    BetweenConnectedSlots = 4,
    LastConnectedSlot = 5,
}
