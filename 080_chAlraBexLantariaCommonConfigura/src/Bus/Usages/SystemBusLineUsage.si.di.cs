/*
 * Holds the connections routed over one line of a system bus and keeps each ConnectionUsage's
 * back-reference to its line in step with the collection. Both constructors create the collection
 * and subscribe to its change event. Items added later, including those added by the persistence
 * definition's adder while loading, therefore get the back-reference and trigger an IsEmpty
 * notification. Equality is by descriptor and collection content, and change tracking follows the
 * owning SystemBusUsage.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;

public class SystemBusLineUsage : UndoableBase, IDefinedObject, IEquatable<SystemBusLineUsage>
    {
        #region Persistance

        public static readonly PersistedElementDefinition<SystemBusLineUsage> PersistanceDefinition;

        public IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        #endregion Persistance

        public override bool MustBeTracked
        {
            get { return SystemBusUsage?.MustBeTracked ?? false; }
        }

        public LantariaObservableCollection<ConnectionUsage> Connections
        {
            get { return GetValue<LantariaObservableCollection<ConnectionUsage>>("Connections"); }
            set { SetValue(value); }
        }

        public SystemBusLineDescriptor Descriptor { get; private set; }
        /// <summary>
        /// Raised explicitly from the collection change handler, because adding or removing items
        /// does not set the Connections property itself.
        /// </summary>
        [DependsOnProperty(nameof(Connections))]
        public bool IsEmpty
        {
            get { return !Connections.Any(); }
        }

        public SystemBusUsage SystemBusUsage { get; set; }

        #region Inits

        static SystemBusLineUsage()
        {
            const string elementName = "SystemBusLineUsage";

            IPropertyDefinition<SystemBusLineUsage>[] propertyDefinitions =
            {
                new CollectionDefinition<SystemBusLineUsage, ConnectionUsage>("Connections", n => n.Connections, (n, v) => n.Connections.Add(v),
                                                                              (n, v) => n.Connections.Remove(v), false),
                new ObjectDefinition<SystemBusLineUsage, SystemBusLineDescriptor>("Descriptor", n => n.Descriptor, (n, v) => n.Descriptor = v, mandatory: true)
            };

            PersistanceDefinition = new PersistedElementDefinition<SystemBusLineUsage>(elementName, propertyDefinitions, () => new
                                                                                                                               SystemBusLineUsage());
        }

        public SystemBusLineUsage(SystemBusLineDescriptor descriptor)
        {
            Descriptor = descriptor;
            Init();
        }

        /// <summary>
        /// Used by the persistence factory; it calls Init as well because the loader fills
        /// Connections through Connections.Add.
        /// </summary>
        private SystemBusLineUsage()
        {
            Init();
        }

        #endregion Inits

        #region Overrides of Object

        public bool Equals(SystemBusLineUsage other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Connections are compared by ContentEquals rather than by collection instance.
            return Equals(Descriptor, other.Descriptor) && Connections.ContentEquals(other.Connections);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((SystemBusLineUsage)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Only the connection count enters the hash, not the items, so two usages whose
                // connections differ only in their items hash alike. Example: with descriptor hash
                // h and three connections the result is (h * 397) ^ 3.
                return ((Descriptor != null ? Descriptor.GetHashCode() : 0) * 397) ^ Connections.Count.GetHashCode();
            }
        }

        public override string ToString()
        {
            return
                $"{Descriptor.BusDescriptor.Name}{Descriptor.LineNumber}({Connections.Count})" +
                $"[{string.Join(",", Connections.SelectMany(c => new[] {c?.ConnectionA?.DeviceInputOutputIdentifier?.Device?.Name, c?.ConnectionB?.DeviceInputOutputIdentifier?.Device?.Name}).Distinct().Where(c => c != null))}]";
        }

        #endregion Overrides of Object

        private void Init()
        {
            // Init must run before any item is added so that the handler below sees every
            // addition.
            Connections                       =  new LantariaObservableCollection<ConnectionUsage>();
            Connections.CollectionChanged += OnConnectionCollectionChanged;
        }

        private void OnConnectionCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Raised on every change, including moves and replacements that leave emptiness
            // unchanged.
            RaisePropertyChanged(nameof(IsEmpty));

            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems)
                {
                    ((ConnectionUsage)item).SystemBusLineUsage = this;
                }
            }

            if (e.OldItems != null)
            {
                foreach (ConnectionUsage item in e.OldItems)
                {
                    // A removed item is detached only if it still points to a line equal to this
                    // one, so an item already moved to another line keeps that link; equality here
                    // is the value equality defined above, not identity.
                    if (item.SystemBusLineUsage != null && item.SystemBusLineUsage.Equals(this))
                    {
                        item.SystemBusLineUsage = null;
                    }
                }
            }
        }
    }
