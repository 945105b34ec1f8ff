/*
 * Base for all HD transfer packages, holding the content identifier and configuration identifier.
 * It gives defaults of no timestamps, not last, no configuration revisions and a Dispose that does
 * nothing.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Copy
{
    public abstract class HdTransferablePackage : global::ch.AlraBex.Lantaria.DataManagement.TransferablePackage
    {
        public sealed override DataRepositoryContentIdentifier Identifier { get; protected set; }

        public LantariaConfigurationIdentifier ConfigurationIdentifier { get; }

        public override DateTime? FirstEntry { get; protected set; } = null;
        public override DateTime? LastEntry { get; protected set; } = null;
        /// <summary>
        /// Sealed with a protected setter, so outside a subclass the flag can only be raised
        /// through FlagAsLastPackage.
        /// </summary>
        public sealed override bool IsLastPackageForDataType { get; protected set; } = false;
        public override IEnumerable<(LantariaConfigurationIdentifier, int)> ConfigurationRevisions { get; protected set; } = new (LantariaConfigurationIdentifier, int)[0];

        protected HdTransferablePackage(DataRepositoryContentIdentifier identifier, LantariaConfigurationIdentifier configurationIdentifier)
        {
            ConfigurationIdentifier = configurationIdentifier;
            // Only the content identifier is required; the configuration identifier is stored even
            // when null.
            Identifier = identifier ?? throw new ArgumentNullException(nameof(identifier));
        }

        public override void Dispose()
        {
        }

        public void FlagAsLastPackage()
        {
            IsLastPackageForDataType = true;
        }
    }
}
