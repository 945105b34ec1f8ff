/*
 * Records how a system is used: one bus usage per bus of its descriptor, kept in a dictionary
 * keyed by bus descriptor, plus collections of device usages and connection usages. The public
 * constructor builds the bus usages from the descriptor. The private one leaves them to
 * persistence, whose Buses adder sets the back-reference and registers each bus usage the same
 * way. Changes flow upward: when a bus usage raises NumberOfUsedLines, this class raises
 * BusUsageRatio. Adding or removing device usages sets or clears their SystemUsage link.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;

    using ch.AlraBex.Lantaria.Collections;
    using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;

    public class SystemUsage : ConfigurationNodeChild,
                               IDefinedObject,
                               IEquatable<SystemUsage>
    {
        public static readonly PersistedElementDefinition<SystemUsage> PersistanceDefinition =
            new PersistedElementDefinition<SystemUsage>(
                nameof(SystemUsage),
                new IPropertyDefinition<SystemUsage>[]
                {
                    new CollectionDefinition<SystemUsage, SystemBusUsage>(
                        nameof(SystemUsage.Buses),
                        n => n.Buses.Values,
                        (n, v) =>
                            {
                                v.SystemUsage = n;
                                n.InitializeBusUsage(v);
                            },
                        (n, k) =>
                            {
                                // Unsubscribes before removal so a removed bus usage no longer
                                // triggers BusUsageRatio here; removal is by descriptor key.
                                n.UnregisterSystemBusUsagePropertyChanged(k);
                                n.Buses.Remove(k.Descriptor);
                            },
                        true),
                    new ObjectDefinition<SystemUsage, SystemDescriptor>(
                        nameof(SystemUsage.Descriptor),
                        n => n.Descriptor,
                        (n, v) => n.Descriptor = v,
                        true),
                    new CollectionDefinition<SystemUsage, DeviceUsage>(
                        nameof(SystemUsage.DeviceUsages),
                        n => n.DeviceUsages,
                        (n, v) => n.DeviceUsages.Add(v),
                        (n, v) => n.DeviceUsages.Remove(v),
                        true),
                    new CollectionDefinition<SystemUsage, ConnectionUsage>(
                        nameof(SystemUsage.Connections),
                        n => n.Connections,
                        (n, v) => n.Connections.Add(v),
                        (n, v) => n.Connections.Remove(v),
                        true),
                },
                () => new SystemUsage());

        public IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Divides the used lines by all lines across every bus, in float to avoid integer
        /// division. Buses at 3 of 8 and 5 of 8 give 8 / 16 = 0.5. With no lines at all the result
        /// is 0 / 0f, which is NaN.
        /// </summary>
        public float BusUsageRatio => this.Buses.Sum(x => x.Value.NumberOfUsedLines) / (float)this.Buses.Sum(x => x.Value.NumberOfLines);

        public LantariaObservableCollection<DeviceUsage> DeviceUsages
        {
            // The value is stored through the base class GetValue and SetValue under the property
            // name.
            get => this.GetValue<LantariaObservableCollection<DeviceUsage>>(nameof(this.DeviceUsages));
            private set => this.SetValue(value, nameof(this.DeviceUsages));
        }

        public LantariaObservableCollection<ConnectionUsage> Connections
        {
            get => this.GetValue<LantariaObservableCollection<ConnectionUsage>>(nameof(this.Connections));
            private set => this.SetValue(value, nameof(this.Connections));
        }

        /// <summary>
        /// Keyed by bus descriptor, so there is at most one usage per bus; lookups rely on the
        /// descriptor's Equals and GetHashCode.
        /// </summary>
        public Dictionary<SystemBusDescriptor, SystemBusUsage> Buses { get; } = new Dictionary<SystemBusDescriptor, SystemBusUsage>();

        public SystemDescriptor Descriptor { get; private set; }

        public SystemUsage(SystemDescriptor descriptor)
        {
            // Initialize runs first so the collections exist, and Descriptor is set before
            // InitializeBusesUsages reads its buses.
            this.Initialize();
            this.Descriptor = descriptor;
            this.InitializeBusesUsages();
        }

        private SystemUsage()
        {
            // Persistence fills in Descriptor, buses, devices and connections after this
            // constructor runs.
            this.Initialize();
        }

        public IList<ConnectionUsage> GetDevicesConnections(int deviceSlotNumber)
        {
            // A connection matches when either end sits in the given slot. Side A is read
            // directly, while side B goes through null checks, so a connection without a B side
            // can match only on A. Comparing a null boxed slot with the int gives false. The
            // result is a new list, not a live view.
            return this.Connections.Where(c =>
            Equals(c.ConnectionA.DeviceInputOutputIdentifier.Device.SlotNumber,deviceSlotNumber)
            || Equals(c.ConnectionB?.DeviceInputOutputIdentifier?.Device?.SlotNumber,deviceSlotNumber)).ToList();
        }

        public bool Equals(SystemUsage other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return this.Buses.ContentEquals(other.Buses) && this.Descriptor.Equals(other.Descriptor)
                   && this.DeviceUsages.ContentEquals(other.DeviceUsages)
                   && this.Connections.ContentEquals(other.Connections);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return this.Equals((SystemUsage)obj);
        }

        public override int GetHashCode()
        {
            // Hashes the descriptor only, which Equals also compares, so equal system usages hash
            // alike.
            return this.Descriptor.GetHashCode();
        }

        private void InitializeBusesUsages()
        {
            foreach (var descriptorBus in this.Descriptor.Bus)
            {
                var systemBusUsage = new SystemBusUsage(descriptorBus) { SystemUsage = this };

                this.InitializeBusUsage(systemBusUsage);
            }
        }

        private void InitializeBusUsage(SystemBusUsage systemBusUsage)
        {
            // Indexer assignment replaces any existing entry with the same descriptor, where Add
            // would throw.
            this.Buses[systemBusUsage.Descriptor] = systemBusUsage;
            this.RegisterSystemBusUsagePropertyChanged(systemBusUsage);
        }

        private void OnSystemBusUsagePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SystemBusUsage.NumberOfUsedLines))
            {
                // Reports the ratio as changed whenever any bus's used-line count changes.
                this.RaisePropertyChanged(nameof(this.BusUsageRatio));
            }
        }

        private void Initialize()
        {
            this.DeviceUsages = new LantariaObservableCollection<DeviceUsage>();
            // Only DeviceUsages is watched; the handler keeps each device usage's SystemUsage link
            // in step with membership.
            this.DeviceUsages.CollectionChanged += this.OnDeviceUsageCollectionChanged;

            this.Connections = new LantariaObservableCollection<ConnectionUsage>();
        }

        private void OnDeviceUsageCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                // Old items are cleared before new items are set. An item listed in both, as in a
                // Move, therefore ends up linked to this system usage.
                foreach (var deviceUsage in e.OldItems.Cast<DeviceUsage>())
                {
                    deviceUsage.SystemUsage = null;
                }
            }

            if (e.NewItems != null)
            {
                foreach (var deviceUsage in e.NewItems.Cast<DeviceUsage>())
                {
                    deviceUsage.SystemUsage = this;
                }
            }
        }

        private void RegisterSystemBusUsagePropertyChanged(SystemBusUsage systemBusUsage)
        {
            systemBusUsage.PropertyChanged += this.OnSystemBusUsagePropertyChanged;
        }

        private void UnregisterSystemBusUsagePropertyChanged(SystemBusUsage systemBusUsage)
        {
            systemBusUsage.PropertyChanged -= this.OnSystemBusUsagePropertyChanged;
        }
    }
}
