/*
 * Upgrades dms orbit hd file headers from version 1.0 to 2.0. It passes the orbit content
 * identifier and an 85-byte row size to the base updater and reports that a variable size file is
 * required.
 */
using System;
using ch.AlraBex.Lantaria.DataRepository.Dms;
using ch.AlraBex.Lantaria.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

/// <inheritdoc />
/// <summary>
///     Updates the hd data file headers.
/// </summary>
internal class DmsOrbitDataHeaderUpdater : AddDataFormatHeaderInformationUpdaterBase
{
    private static readonly Version _fromVersion = new Version(1, 0);
    private static readonly Version _toVersion = new Version(2, 0);

    public static readonly int RowSize = 85;

    public override bool RequireVariableSizeFile { get; } = true;

    public DmsOrbitDataHeaderUpdater()
        : base(
            _fromVersion,
            _toVersion,
            DmsDataRepositoryContentIdentifierProvider.DmsOrbitDataRepositoryContentIdentifier,
            RowSize) { }
}
