/*
 * Tracks how the lines of one system bus are used, holding one line usage per descriptor line and
 * a link to the owning SystemUsage. The public constructor creates the lines from the descriptor.
 * Through the private constructor, persistence adds them one by one instead. Each line entering
 * the collection is subscribed to, and a change of a line's IsEmpty is passed on as a change of
 * NumberOfUsedLines, which the owner in turn watches.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages
{
    using System;
    using System.Collections.Specialized;
    using System.Linq;

    using ch.AlraBex.Lantaria.Collections;
    using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using ch.AlraBex.Lantaria.UndoRedo;

    public class SystemBusUsage
        : UndoableBase
        , IDefinedObject
        , IEquatable<SystemBusUsage>
    {
        public static readonly PersistedElementDefinition<SystemBusUsage> PersistanceDefinition =
            new PersistedElementDefinition<SystemBusUsage>(
                nameof(SystemBusUsage),
                new IPropertyDefinition<SystemBusUsage>[]
                {
                    new CollectionDefinition<SystemBusUsage, SystemBusLineUsage>(
                        nameof(Lines),
                        n => n.Lines,
                        (n, v) =>
                            {
                                n.Lines.Add(v);
                                // Sets the back-reference on each loaded line, as InitializeLines
                                // does for lines built by the public constructor.
                                v.SystemBusUsage = n;
                            },
                        (n, v) => n.Lines.Remove(v),
                        true),
                    new ObjectDefinition<SystemBusUsage, SystemBusDescriptor>(
                        nameof(Descriptor),
                        n => n.Descriptor,
                        (n, v) => n.Descriptor = v,
                        true),
                },
                () => new SystemBusUsage());

        public IElementDefinition ElementDefinition => SystemBusUsage.PersistanceDefinition;

        public SystemUsage SystemUsage { get; set; }

        /// <summary>
        /// Tracking follows the owning system usage; a bus usage with no owner is not tracked.
        /// </summary>
        public override bool MustBeTracked => this.SystemUsage?.MustBeTracked ?? false;

        public SystemBusDescriptor Descriptor { get; private set; }

        public LantariaObservableCollection<SystemBusLineUsage> Lines { get; } =
            new LantariaObservableCollection<SystemBusLineUsage>();

        /// <summary>
        /// Counts the lines that are not empty. For example, eight lines of which three are in use
        /// give 3 here and 8 in NumberOfLines.
        /// </summary>
        public int NumberOfUsedLines => this.Lines.Count(l => !l.IsEmpty);

        public int NumberOfLines => this.Lines.Count();

        public SystemBusUsage(SystemBusDescriptor descriptor)
        {
            this.Descriptor = descriptor;
            // Subscribing before InitializeLines lets the lines it adds pass through
            // OnLineCollectionsChanges and receive their PropertyChanged handlers.
            this.RegisterChangeEvents();
            this.InitializeLines();
        }

        private SystemBusUsage()
        {
            // No lines are created here; persistence supplies them through the Lines adder, so the
            // subscription has to be in place before that.
            this.RegisterChangeEvents();
        }

        public bool Equals(SystemBusUsage other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return this.Lines.ContentEquals(other.Lines) && Equals(this.Descriptor, other.Descriptor);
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

            return this.Equals((SystemBusUsage)obj);
        }

        public override int GetHashCode()
        {
            // Only the descriptor is hashed. Equals requires equal descriptors, so equal usages
            // still get equal hashes.
            return this.Descriptor == null ? 0 : this.Descriptor.GetHashCode();
        }

        private void InitializeLines()
        {
            foreach (var descriptorLine in this.Descriptor.Lines)
            {
                // Requires Descriptor to be set; it creates one usage per descriptor line, in the
                // descriptor's order.
                this.Lines.Add(new SystemBusLineUsage(descriptorLine) { SystemBusUsage = this });
            }
        }

        private void RegisterChangeEvents()
        {
            this.Lines.CollectionChanged += this.OnLineCollectionsChanges;
        }

        private void OnLineCollectionsChanges(object sender, NotifyCollectionChangedEventArgs e)
        {
            // NewItems and OldItems are null for some actions such as Reset, hence the checks;
            // OfType skips any item that is not a line usage.
            if (e.NewItems != null)
            {
                foreach (var sbl in e.NewItems.OfType<SystemBusLineUsage>())
                {
                    sbl.PropertyChanged += this.OnLineUsagePropertyChange;
                }
            }

            if (e.OldItems != null)
            {
                foreach (var sbl in e.OldItems.OfType<SystemBusLineUsage>())
                {
                    // Unsubscribing removed lines stops them from raising NumberOfUsedLines on
                    // this bus usage after removal.
                    sbl.PropertyChanged -= this.OnLineUsagePropertyChange;
                }
            }
        }

        private void OnLineUsagePropertyChange(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only IsEmpty affects the used-line count; other property changes of a line are
            // ignored.
            if (e.PropertyName == nameof(SystemBusLineUsage.IsEmpty))
            {
                this.RaisePropertyChanged(nameof(this.NumberOfUsedLines));
            }
        }
    }
}
