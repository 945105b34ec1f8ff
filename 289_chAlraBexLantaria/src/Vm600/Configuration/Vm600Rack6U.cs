using System;
using System.Diagnostics.CodeAnalysis;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.HardwareDeviceRegister;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Vm600.Bus;

namespace ch.AlraBex.Lantaria.Vm600.Configuration
{
    /// <summary>
    /// The 6U rack: built after its 1U sibling; its slots are those of the 6U system bus
    /// (<see cref="Vm6006USystemDescriptor"/>), it takes a CPU device and registers under the system identifier.
    /// </summary>
    [LocalizedDisplayName(typeof(Base), nameof(Base.Vm600_6u_Name))]
    public class Vm600Rack6U : Vm600Rack
    {
        private const int MAX_CPU_DEVICES_SUPPORTED = 1;

        public static readonly int TOTAL_NUMBER_OF_SLOTS = Vm6006USystemDescriptor.Vm6006USystem.SlotCount;

        public static readonly PersistedElementDefinition<Vm600Rack6U> PersistanceDefinition =
            new PersistedElementDefinition<Vm600Rack6U>
                (nameof(Vm600Rack6U), Array.Empty<IPropertyDefinition<Vm600Rack6U>>(), id => new Vm600Rack6U(id),
                 Vm600Rack.PersistanceDefinition);

        public static HardwareDeviceDescriptor Descriptor;

        private readonly FixedSizeCollectionDescriptor _cardsSlotDescriptor =
            new FixedSizeCollectionDescriptor(new[]
            {
                new Tuple<IntegerRange, SlotDescriptor>(new IntegerRange(0, TOTAL_NUMBER_OF_SLOTS - 1),
                                                        new SlotDescriptor(ConfigurationNodeTypeProvider.RackCompatibleCard,
                                                                           i => string.Format(Base.Vm600Rack_Card_Slot_Default_Name,
                                                                                              i)))
            }, Base.Vm600_Devices_Name);

        public override Uri Image { get; } = Descriptor.Image;

        public Vm600Rack6U()
        {
            Cards = new SlotCollection<Vm600Card>(_cardsSlotDescriptor);
            SystemBusUsage = new SystemUsage(Vm6006USystemDescriptor.Vm6006USystem);
        }

        private Vm600Rack6U(Guid id) : base(id)
        {
        }

        protected override ConfigurationNodeType NodeType => Descriptor.ConfigurationNodeType;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override Vm600RackType RackType => Vm600RackType.System;

        public override int MaxCpuDevicesSupported => MAX_CPU_DEVICES_SUPPORTED;

        [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            if (propertyName == nameof(Cards))
            {
                Cards.Descriptor = _cardsSlotDescriptor;
            }
        }

        static Vm600Rack6U()
        {
            Descriptor = new HardwareDeviceDescriptor(ConfigurationNodeTypeProvider.Rack6U,
                                  Base.Vm600_6u_Name,
                                  null,
                                  LantariaVm600SystemTypeIdentifierProvider.SystemIdentifier);
        }
    }
}
