using System;
using ch.AlraBex.Lantaria.DataRepository.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

/// <summary>
/// Header information updater for Dms spectrum data files, adapting the file header to Lantaria version 7.6.
/// </summary>
internal class AddDmsSpectrumDataFormatHeader7600InformationUpdater : AddDataFormatHeaderInformationUpdaterBase
{
    /// <summary>
    /// Fixed size of one standard-file row in this format, passed to the base updater.
    /// </summary>
    private const int ROW_SIZE = 85;

    /// <summary>
    /// Constructor
    /// </summary>
    public AddDmsSpectrumDataFormatHeader7600InformationUpdater() : base(_fromVersion, _toVersion, DmsDataRepositoryContentIdentifierProvider.DmsSpectrumDataRepositoryContentIdentifier,
        ROW_SIZE)
    {
    }

    /// <summary>
    /// Gets whether a variable size file is required or not.
    /// <para>
    /// This indicates that a variable size file is required and needs an additional update.
    /// </para>
    /// </summary>
    public override bool RequireVariableSizeFile => true;

    /// <summary>
    /// Files at header version 1.0 are lifted to 2.0.
    /// </summary>
    private static readonly Version _fromVersion = new Version(1, 0);
    private static readonly Version _toVersion = new Version(2, 0);
}
