namespace ch.AlraBex.Lantaria.Common.Configuration
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.XPath;
    using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
    using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
    using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
    using ch.AlraBex.Lantaria.Common.Configuration.Sensors.Catalog;
    using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    

    /// <summary>
    /// A node with multiple input channel like triaxial or dual seismic.
    /// </summary>
    public interface IMultiChannel : IChannel
    {
        /// <summary>
        /// Gets the child single channels of this node.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "Generics are used here by purpose.")]
        IEnumerable<IChannel> RelatedChannels { get; }

        /// <summary>
        /// Gets the child single channels of this node.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "Generics are used here by purpose.")]
        IEnumerable<ISingleChannel> RelatedSingleChannels { get; }
    }
}
