/*
 * Supplies the parameters for upgrading spectrum data file headers from version 1.0 to 2.0 to the
 * AddDataFormatHeaderInformationUpdaterBase: the spectrum content identifier, the row size, and
 * the requirement of a variable-size file.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
    using ch.AlraBex.Lantaria.DataRepository.Xmc;
    using System;

    internal class XmcSpectrumDataFileHeaderInformationAddFormatUpdater : AddDataFormatHeaderInformationUpdaterBase
    {
        private static readonly Version _fromVersion = new Version(1, 0);
        private static readonly Version _toVersion = new Version(2, 0);

        public static readonly int RowSize = 86;

        public XmcSpectrumDataFileHeaderInformationAddFormatUpdater() : base(_fromVersion, _toVersion, XmcDataRepositoryContentIdentifierProvider.XmcSpectrumDataRepositoryContentIdentifier, RowSize)
        {
        }

        public override bool RequireVariableSizeFile { get; } = true;
    }
}
