/*
 * Defines three fixed identifiers for repository content kinds, each created once at type
 * initialization from a hard-coded Guid, a display text read from the project resources, and a
 * boolean flag.
 */
using ch.AlraBex.Lantaria.DataRepository.Cm.Properties;

namespace ch.AlraBex.Lantaria.DataRepository.Cm
{
    public static class CmDataRepositoryContentIdentifierProvider
    {
        public static readonly DataRepositoryContentIdentifier CmFrequencyLineDataRepositoryContentIdentifier =
            new DataRepositoryContentIdentifier(new System.Guid("03022ea3-33be-4303-99a6-430f9dcd690a"), Properties.Resources.DataRepositoryContent_CmFrequencyLineData, false);

        public static readonly DataRepositoryContentIdentifier CmScalarDataRepositoryContentIdentifier =
            new DataRepositoryContentIdentifier(new System.Guid("b3c2dc93-609e-4c53-8ac7-0e1244beb5d0"), Properties.Resources.DataRepositoryContent_CmScalarData, false);

        /// <summary>
        /// Unlike the two identifiers above, this one passes true as the third constructor
        /// argument.
        /// </summary>
        public static readonly DataRepositoryContentIdentifier CmSpectrumDataRepositoryContentIdentifier =
            new DataRepositoryContentIdentifier(new System.Guid("a7eff93c-c561-4981-ab26-43e95b07ce51"), Properties.Resources.DataRepositoryContent_CmSpectrumData, true);
    }
}
