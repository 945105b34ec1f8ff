/*
 * Collects state items for transfer and tracks the earliest and latest item timestamps as AddData
 * adds them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Copy
{
    public class HdStateTransferablePackage : HdTransferablePackage
    {
        public override bool HasData { get => Items.Any(); }

        public override IEnumerable<(LantariaConfigurationIdentifier, int)> ConfigurationRevisions
        {
            get
            {
                // Pairs the package's configuration identifier with each item's revision, one pair
                // per item with duplicates kept, recomputed lazily from Items on each enumeration.
                return Items.Select(i => (ConfigurationIdentifier, i.Identifier.EntityIdentifier.Revision));
            }
        }

        public override int PackageContentsCount { get => Items.Count; }

        public override DateTime? FirstEntry { get; protected set; }
        public override DateTime? LastEntry { get; protected set; }
        
        /// <summary>
        /// Dispose is inherited and does not clear this list.
        /// </summary>
        public List<ILantariaStateItem> Items { get; } = new List<ILantariaStateItem>();

        public HdStateTransferablePackage(DataRepositoryContentIdentifier identifier, LantariaConfigurationIdentifier configurationIdentifier)
            : base(identifier, configurationIdentifier)
        {

        }

        public void AddData(ILantariaStateItem hdRawItem)
        {
            if (hdRawItem == null)
            {
                throw new ArgumentNullException(nameof(hdRawItem));
            }

            // The first item fixes both bounds, and afterwards each bound moves only outward; e.g.
            // 12:00, 11:00, 13:00 ends with FirstEntry 11:00 and LastEntry 13:00. Items added
            // directly to Items skip this.
            if (!FirstEntry.HasValue || FirstEntry > hdRawItem.TimeStamp)
            {
                FirstEntry = hdRawItem.TimeStamp;
            }

            if (!LastEntry.HasValue || LastEntry < hdRawItem.TimeStamp)
            {
                LastEntry = hdRawItem.TimeStamp;
            }

            Items.Add(hdRawItem);
        }
    }
}
