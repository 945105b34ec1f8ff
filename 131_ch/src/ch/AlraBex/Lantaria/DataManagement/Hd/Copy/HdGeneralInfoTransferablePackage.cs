/*
 * Carries the repository's general information as a single-item package under the fixed
 * general-information content identifier.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Copy
{
    public class HdGeneralInfoTransferablePackage : HdTransferablePackage
    {
        public override bool HasData { get => true; }

        public override int PackageContentsCount { get => 1; }

        /// <summary>
        /// Overridden but never set in this class, so both stay null.
        /// </summary>
        public override DateTime? FirstEntry { get; protected set; }
        public override DateTime? LastEntry { get; protected set; }

        public HdGeneralInformations GeneralInformations { get; }

        public HdGeneralInfoTransferablePackage(HdGeneralInformations hdGeneralInformations, LantariaConfigurationIdentifier configurationIdentifier)
            : base(StandardDataRepositoryContentIdentifierProvider.GeneralInformationDataRepositoryContentIdentifier, configurationIdentifier)
        {
            GeneralInformations = hdGeneralInformations ?? throw new ArgumentNullException(nameof(hdGeneralInformations));

            // The flag's setter is protected in the base, so the package marks itself as the last
            // one for its data type here. General information therefore always travels as a
            // one-package sequence.
            IsLastPackageForDataType = true;
        }
    }
}
