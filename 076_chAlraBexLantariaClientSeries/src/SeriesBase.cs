/*
 * Abstract base for series that creates a new Guid Id for each instance and holds a data
 * identifier. Whenever a subclass assigns a new identifier, it raises DataIdentifierChanged and
 * passes the previous one. Subclasses supply data presence, the configuration and hierarchical
 * nodes, and disposal. The virtual defaults give a black, visible, unselected, rank-zero
 * descriptor with no dimensions, report no filtering and do nothing on modification. Static
 * members supply a name hierarchy separator and a list of configuration node types.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public abstract class SeriesBase : ISeries, IDisposable
    {
        private ISeriesDataIdentifier _dataIdentifier;

        public abstract bool HasData { get; }

        public abstract IConfigurationNode ConfigurationNode { get; }

        public abstract HierarchicalNamedNode HierarchicalNamedNode { get; }

        public event EventHandler<ISeries, EventArgs<ISeriesDataIdentifier>>? DataIdentifierChanged;

        public virtual ISeriesDataIdentifier DataIdentifier
        {
            get => _dataIdentifier;
            // The event fires on every assignment, even when the new value equals the old one. The
            // event arguments carry only the previous identifier, so handlers read the new one
            // from DataIdentifier.
            protected set
            {
                var previousSeriesDataIdentifier = _dataIdentifier;
                _dataIdentifier = value;
                NotifyDataIdentifierChanged(previousSeriesDataIdentifier);
            }
        }

        public Guid Id { get; protected set; }

        /// <summary>
        /// A fresh descriptor is built on each read, so it always reflects the current Id and
        /// DataIdentifier.
        /// </summary>
        public virtual SeriesDescriptor Descriptor =>
            new SeriesDescriptor(
                id: Id,
                color: Color.Black,
                dataIdentifier: DataIdentifier,
                visible: true,
                selected: false,
                rank: 0,
                dimensions: Array.Empty<SeriesDimensionDescriptor>());

        public virtual bool DataFiltered => false;

        /// <summary>
        /// The field is set directly rather than through the property, so no DataIdentifierChanged
        /// event is raised for the initial identifier.
        /// </summary>
        protected SeriesBase(ISeriesDataIdentifier dataIdentifier)
        {
            Id = Guid.NewGuid();
            _dataIdentifier = dataIdentifier;
        }

        public virtual void HandleSeriesModified()
        {
        }

        public const string NAME_HIERARCHY_DEFAULT_SEPARATOR = " > ";

        public abstract void Dispose();

        private void NotifyDataIdentifierChanged(ISeriesDataIdentifier previousSeriesDataIdentifier)
        {
            DataIdentifierChanged?.Invoke(this, new EventArgs<ISeriesDataIdentifier>(previousSeriesDataIdentifier));
        }

        /// <summary>
        /// This array is static, so every instance shares it, and it holds six node types.
        /// </summary>
        public static readonly IEnumerable<ConfigurationNodeType> NameHierarchyDefaultHiddenTypes = new[]
        {
            ConfigurationNodeTypeProvider.Slot,
            ConfigurationNodeTypeProvider.Channel,
            ConfigurationNodeTypeProvider.Section,
            ConfigurationNodeTypeProvider.MachineComponentPointLocation,
            ConfigurationNodeTypeProvider.GearRatio,
            ConfigurationNodeTypeProvider.Extraction
        };
    }
}
