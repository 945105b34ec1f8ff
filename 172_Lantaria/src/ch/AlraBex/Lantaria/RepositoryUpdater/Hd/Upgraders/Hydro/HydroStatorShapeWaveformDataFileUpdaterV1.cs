/*
 * Registers the 1.0 to 2.0 upgrade for stator-shape waveform files on a shared base class. It
 * supplies the content identifier and an 86-byte row size, which equals the 38 + 48 bytes per row
 * that the 2.0 to 3.0 upgrader copies, and it requires a variable-size data file.
 */
using System;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hydro;

namespace ch.AlraBex.Lantaria.RepositoryUpdater.Hd.Upgraders.Hydro;

internal class HydroStatorShapeWaveformDataFileUpdaterV1 : AddDataFormatHeaderInformationUpdaterBase
{
    public override bool RequireVariableSizeFile { get; } = true;

    public HydroStatorShapeWaveformDataFileUpdaterV1() : base( _fromVersion,
        _toVersion,
        HydroDataRepositoryContentIdentifierProvider.HydroStatorShapeWaveformDataRepositoryContentIdentifier,
        RowSize ) { }

    private static readonly Version _fromVersion = new Version( 1, 0 );

    private static readonly Version _toVersion = new Version( 2, 0 );

    public static readonly int RowSize = 86;
}
