/*
 * Collects HD data items for transfer and tracks the earliest and latest timestamps seen while
 * items are added through AddData.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Copy
{
    public class HdDataTransferablePackage : HdTransferablePackage
    {
        public override bool HasData { get => Items.Any(); }

        public override IEnumerable<(LantariaConfigurationIdentifier, int)> ConfigurationRevisions
        {
            get
            {
                // Yields each distinct pair of this package's configuration identifier and an
                // item's configuration revision. The pairs are built into a new array on every
                // get, so items sharing a revision produce one pair.
                return Items.Select(i => (ConfigurationIdentifier, i.Identifier.EntityIdentifier.ConfigurationRevision)).Distinct().ToArray();
            }
        }

        public override int PackageContentsCount { get => Items.Count; }

        public override DateTime? FirstEntry { get; protected set; }
        public override DateTime? LastEntry { get; protected set; }
        
        public List<ILantariaDataItem> Items { get; } = new List<ILantariaDataItem>();
              
        public HdDataTransferablePackage(DataRepositoryContentIdentifier identifier, LantariaConfigurationIdentifier configurationIdentifier)
            : base(identifier, configurationIdentifier)
        {

        }

        public void AddData(ILantariaDataItem hdRawItem)
        {
            if (hdRawItem == null)
            {
                throw new ArgumentNullException(nameof(hdRawItem));
            }

            // The HasValue check makes the first item set both bounds; e.g. timestamps 10:05,
            // 10:00, 10:10 give FirstEntry 10:00 and LastEntry 10:10. Items added straight to the
            // public Items list bypass this tracking.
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

        /// <summary>
        /// Clearing makes HasData false and the count zero; the timestamp bounds are kept.
        /// </summary>
        public override void Dispose()
        {
            Items.Clear();
        }
    }
}
