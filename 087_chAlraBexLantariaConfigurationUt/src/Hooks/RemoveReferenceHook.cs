/*
 * Forwards value changes and collection removals on configuration nodes to a
 * ReferencerRemoverHandler built from the supplied root getter. It only forwards objects that the
 * source owns. A previous value or removed item whose Parent is a different node is treated as a
 * shared reference and is not passed on.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hook;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ReferenceRemover;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Hooks
{
    public class RemoveReferenceHook : IConfigurationHook
    {
        public int Priority => 10000;
        private readonly ReferencerRemoverHandler<IConfigurationNode> _referenceRemover;

        public RemoveReferenceHook(Func<IConfigurationNode, IConfigurationNode> rootGetter )
        {
            // The root getter goes straight to the handler; the handler is the only state the hook
            // keeps.
            _referenceRemover = new ReferencerRemoverHandler<IConfigurationNode>(rootGetter);
        }

        public void OnBeforeValueSet(IDefinedObject source, string propertyName, object previousValue, object newValue)
        {
        }

        public void OnValueSet(IDefinedObject source, string propertyName, object previousValue, object newValue)
        {

            if (previousValue is IConfigurationNodeChild cperv && cperv.Parent != null && !Equals(cperv.Parent, source))
            {
                // the Setter has been called on a referenced object (e. g. SimSettings.ProcessingBlock.Simulator = SimSettings.ProcessingBlock2.Simulator)
                // in this case we should not call the handler, as it will handle the referenced object no the targeted one
                return;
            }

            // The cast throws InvalidCastException if source is not an IConfigurationNode.
            _referenceRemover.HandleValueSet((IConfigurationNode)source, propertyName, previousValue);
        }
        public void OnCollectionItemAdded(IDefinedObject source, string collectionName, params object[] addedItems)
        {
        }

        public void OnCollectionItemsRemoved(IDefinedObject source, string collectionName, params object[] removedItems)
        {
            // Keeps items that are not configuration node children, that have no parent, or that
            // are parented by source, and drops children owned elsewhere. The filtered array is
            // passed on even when it is empty.
            var referencedObject = removedItems.Where(i => !(i is IConfigurationNodeChild cni) || cni.Parent == null || Equals(cni.Parent, source)).ToArray();
            _referenceRemover.OnCollectionItemRemoved((IConfigurationNode)source, collectionName, referencedObject);
        }

    }
}
