namespace ch.AlraBex.Lantaria.Client.Series
{
    using System;

    using ch.AlraBex.Lantaria.Common.Configuration;

    /// <summary>
    /// Defines the basic series interface to be used within the system.
    /// </summary>
    public interface ISeries : IDisposable
    {
        /// <summary>
        /// Will occur when the data identifier has been changed.
        /// </summary>
        event EventHandler<ISeries, EventArgs<ISeriesDataIdentifier>> DataIdentifierChanged;

        /// <summary>
        /// Gets the data identifier.
        /// </summary>
        ISeriesDataIdentifier DataIdentifier { get; }

        /// <summary>
        /// Gets the series Id.
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Gets a short string describing the series identifiers
        /// </summary>
        SeriesDescriptor Descriptor { get; }

        /// <summary>
        /// HasData and DataFiltered are separate. A series can have data while some of it is
        /// filtered out.
        /// </summary>
        bool HasData { get; }

        bool DataFiltered { get; }

        /// <summary>
        /// The configuration node this series was built for, used to look up its analysis
        /// parameters.
        /// </summary>
        IConfigurationNode ConfigurationNode { get; }

        HierarchicalNamedNode HierarchicalNamedNode { get; }

        /// <summary>
        /// Lets dependents report a change so the series can raise SeriesModified.
        /// </summary>
        void HandleSeriesModified();
    }
}
