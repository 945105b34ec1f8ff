/*
 * Keeps a set of channel and processing factories and selects among them by slot compatibility
 * together with a processing block descriptor or node types; one lookup demands exactly one match,
 * the other yields every match.
 */
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;

using ch.AlraBex.Lantaria.Common.Configuration;

using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configurators.Services.Core.ChannelAndProcessingFactory
{
    public class ChannelAndProcessingFactoryService : IChannelAndProcessingFactoryService
    {
        public void RegisterFactory ( IChannelAndProcessingFactory factory )
        {
            _factories.Add ( factory );
        }

        public IEnumerable<IChannelAndProcessingFactory> GetFactories ()
        {
            // Returns a copied snapshot, so later registrations do not show up in it.
            return _factories.ToList ();
        }


        public IChannelAndProcessingFactory GetFactory ( ProcessingBlockDescriptor processingBlockDescriptor, ISlot targetSlot )
        {
            // Throws InvalidOperationException unless exactly one factory is compatible with both
            // the slot and the descriptor.
            return _factories.Where ( f => f.IsCompatible ( targetSlot, processingBlockDescriptor ) ).Single ();
        }

        public IEnumerable<IChannelAndProcessingFactory> GetFactories ( IEnumerable<ConfigurationNodeType> processingNodeTypes, ISlot targetSlot )
        {
            // The filter is lazy and runs again on each enumeration against the current set, and
            // an empty node type list yields no factories.
            return _factories.Where ( f => f.IsCompatible ( targetSlot ) && processingNodeTypes.Any(pbnt => f.Descriptor.ProcessingBlockNodeType.Is(pbnt)));
        }

        private readonly HashSet<IChannelAndProcessingFactory> _factories = new HashSet<IChannelAndProcessingFactory> ();
    }
}
