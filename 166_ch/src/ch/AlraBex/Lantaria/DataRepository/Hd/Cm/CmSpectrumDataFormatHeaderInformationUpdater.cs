/*
 * Registers the upgrade of spectrum data files from format version 1.0 to 2.0. It gives the base
 * class the spectrum content identifier and a 37-byte row size, and marks that the target format
 * requires a variable-size file.
 */
using System;

using ch.AlraBex.Lantaria.DataRepository.Cm;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Cm;

internal class CmSpectrumDataFormatHeaderInformationUpdater : AddDataFormatHeaderInformationUpdaterBase
{
    private static readonly Version _fromVersion = new(1, 0);

    private static readonly Version _toVersion = new(2, 0);

    public static readonly int RowSize = 37;

    public override bool RequireVariableSizeFile { get; } = true;

    public CmSpectrumDataFormatHeaderInformationUpdater() : base(
        _fromVersion,
        _toVersion,
        CmDataRepositoryContentIdentifierProvider.CmSpectrumDataRepositoryContentIdentifier,
        RowSize)
    {
    }
}
