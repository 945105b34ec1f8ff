/*
 * Wraps a sequence of analysis parameter items as a package whose item count is taken once at
 * construction.
 */
using System;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Copy.TransferablePackage
{
    public class HdAnalysisParameterTransferablePackage : HdTransferablePackage
    {
        public override bool HasData { get => PackageContentsCount > 0; }

        public override int PackageContentsCount { get; }  
        
        public System.Collections.Generic.IEnumerable<IAnalysisParameterItem> Items { get; set; }

        public HdAnalysisParameterTransferablePackage(DataRepositoryContentIdentifier identifier, System.Collections.Generic.IEnumerable<IAnalysisParameterItem> items, LantariaConfigurationIdentifier configurationIdentifier)
            : base(identifier, configurationIdentifier)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            Items = items;
            // Count() enumerates the items here, and the importer enumerates them again on write.
            // Assigning a new Items later leaves PackageContentsCount and HasData at the old
            // count.
            PackageContentsCount = items.Count();
        }
    }
}
