using System;
using Lantaria.Discovery.Bonjour.DataModel.Messages;
using Lantaria.Discovery.Bonjour.DataModel.Names;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;

namespace Lantaria.Discovery.Bonjour.DataModel.Ressources
{
    /// <summary>
    /// A resource record. The time-to-live is excluded from some comparisons so that refreshed
    /// copies of a record still match.
    /// </summary>
    public interface IResource: ISerializableToStream
    {
        IName Name { get; }
        NetMulticastDNS.Messages.InternetClassType InternetClassType { get; }
        NetMulticastDNS.Messages.QClass QClass { get; }
        TimeSpan TimeToLive { get; }
        bool IsFlushResource { get; }
        bool MustBeUnique  { get; }
        bool IsMatching( Question question);
        /// <summary>
        /// Returns a copy with no time-to-live, used where records are compared or matched without
        /// it.
        /// </summary>
        IResource GetResourceWithNoTimeToLive();
        bool EqualsWithoutTimeToLive(IResource resource);

        /// <summary>
        /// Decides whether a received record replaces this one in flush handling.
        /// </summary>
        bool CanBeFlushedBy(IResource resources);
        void ResetTimeToLive(TimeSpan remainingTime);
    }
}
