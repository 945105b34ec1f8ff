/*
 * Collects event items of one event type for transfer, tracking the earliest and latest item
 * timestamps as AddData is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Copy
{
    public class HdEventTransferablePackage : HdTransferablePackage
    {
        public LantariaEventType EventType { get; set; }

        public override bool HasData { get => Items.Any(); }

        public override IEnumerable<(LantariaConfigurationIdentifier, int)> ConfigurationRevisions
        {
            get
            {
                // Gives one pair per item using the item's configuration node revision, without
                // removing duplicates. It is evaluated lazily over the current Items each time it
                // is enumerated.
                return Items.Select(i => (ConfigurationIdentifier, i.Identifier.EntityIdentifier.ConfigurationNodeRevision));
            }
        }

        public override int PackageContentsCount { get => Items.Count; }

        public override DateTime? FirstEntry { get; protected set; }
        public override DateTime? LastEntry { get; protected set; }
        
        public List<ILantariaEventItem> Items { get; } = new List<ILantariaEventItem>();

        public HdEventTransferablePackage(DataRepositoryContentIdentifier identifier, LantariaEventType eventType, LantariaConfigurationIdentifier configurationIdentifier)
            : base(identifier, configurationIdentifier)
        {
            EventType = eventType;
        }

        public void AddData(ILantariaEventItem hdRawItem)
        {
            if (hdRawItem == null)
            {
                throw new ArgumentNullException(nameof(hdRawItem));
            }

            // A null bound is replaced by the first item's timestamp, and later items only widen
            // the range; e.g. 09:00 then 08:30 moves FirstEntry to 08:30 and leaves LastEntry at
            // 09:00.
            if (!FirstEntry.HasValue || FirstEntry > hdRawItem.TimeStamp)
            {
                FirstEntry = hdRawItem.TimeStamp;
            }

            if (!LastEntry.HasValue || LastEntry < hdRawItem.TimeStamp)
            {
                LastEntry = hdRawItem.TimeStamp;
            }

            // Dispose here is the base version, which leaves Items untouched.
            Items.Add(hdRawItem);
        }
    }
}
