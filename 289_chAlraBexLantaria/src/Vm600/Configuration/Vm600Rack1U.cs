/*
 * Models a 1U VM600 rack as a configuration node. A static constructor builds the shared hardware
 * descriptor that supplies the node type and image, and the persistence definition recreates racks
 * by id and chains to the base rack's definition. New racks get a card slot collection and default
 * power supply, subtype and system bus usage, and a replaced Cards collection gets this rack's
 * slot descriptor back.
 */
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
    [LocalizedDisplayName(typeof(Base), nameof(Base.Vm600_1u_Name))]
    public class Vm600Rack1U : Vm600Rack
    {
        /// <summary>
        /// Returned by MaxCpuDevicesSupported, so this rack reports that it supports no CPU
        /// devices.
        /// </summary>
        private const int MAX_CPU_DEVICES_SUPPORTED = 0;

        public const int TOTAL_NUMBER_OF_SLOTS = 2;

        /// <summary>
        /// It declares no properties of its own and passes the base rack definition last, and it
        /// restores racks through the private id constructor.
        /// </summary>
        public static readonly PersistedElementDefinition<Vm600Rack1U> PersistanceDefinition =
            new PersistedElementDefinition<Vm600Rack1U>
                (EmbeddedStrings.GetString(125857), Array.Empty<IPropertyDefinition<Vm600Rack1U>>(), id => new Vm600Rack1U(id),
                 Vm600Rack.PersistanceDefinition);

        public static HardwareDeviceDescriptor Descriptor;

        /// <summary>
        /// Slot indices 0 to 1 accept rack-compatible cards, and each default slot name comes from
        /// formatting the index into the localized card slot name.
        /// </summary>
        private readonly FixedSizeCollectionDescriptor _cardsSlotDescriptor =
            new FixedSizeCollectionDescriptor(new[]
            {
                new Tuple<IntegerRange, SlotDescriptor>(new IntegerRange(0, 1),
                                                        new SlotDescriptor(ConfigurationNodeTypeProvider.RackCompatibleCard,
                                                                           i => string.Format(Base.Vm600Rack_Card_Slot_Default_Name,
                                                                                              i)))
            }, Base.Vm600_Devices_Name);

        /// <summary>
        /// Read once when each instance is constructed, so a later change to Descriptor does not
        /// change the Image of racks that already exist.
        /// </summary>
        public override Uri Image { get; } = Descriptor.Image;

        public Vm600Rack1U()
        {
            Cards = new SlotCollection<Vm600Card>(_cardsSlotDescriptor);
            PsuMode = Vm600PsuModeProvider.Single;
            RackSubType = Vm600RackSubTypeProvider.C56S;
            Psu = Vm600PsuProvider.Rps1UAc;
            SystemBusUsage = new SystemUsage(Vm6001USystemDescriptor.Vm6001USystem);
        }

        /// <summary>
        /// Sets none of the defaults, but _cardsSlotDescriptor is still built because field
        /// initializers run for every constructor.
        /// </summary>
        private Vm600Rack1U(Guid id) : base(id)
        {
        }

        protected override ConfigurationNodeType NodeType => Descriptor.ConfigurationNodeType;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override Vm600RackType RackType => Vm600RackType.Rack1U;

        public override int MaxCpuDevicesSupported => MAX_CPU_DEVICES_SUPPORTED;

        [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            // A Cards collection set from outside, such as one restored from storage, gets this
            // rack's slot descriptor again.
            if (propertyName == nameof(Cards))
            {
                Cards.Descriptor = _cardsSlotDescriptor;
            }
        }

        static Vm600Rack1U()
        {
            // Runs before the first instance is created, so Image and NodeType can read
            // Descriptor.
            Descriptor = new HardwareDeviceDescriptor(ConfigurationNodeTypeProvider.Rack1U,
                                  Base.Vm600_1u_Name,
                                  new Uri(EmbeddedStrings.GetString(125820)),
                                  LantariaVm600SystemTypeIdentifierProvider.SlimIdentifier);
        }
    }
}
