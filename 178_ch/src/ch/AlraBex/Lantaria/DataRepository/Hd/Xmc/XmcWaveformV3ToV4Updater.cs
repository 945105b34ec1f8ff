/*
 * Declares the version 3 to version 4 step for XMC waveform files; the base updater receives the
 * two versions, the file content identifier and the 113-byte row size, and does the conversion
 * itself.
 */
using System;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc;

/// <summary>
/// XMC waveform data file updater from version 3 to version 4
/// </summary>
internal class XmcWaveformV3ToV4Updater : AddDataFormatHeaderInformationUpdaterBase
{
    private static readonly Version m_fromVersion = new Version(3, 0);
    private static readonly Version m_toVersion = new Version(4, 0);

    public static readonly int RowSize = 113;

    public override bool RequireVariableSizeFile { get; } = true;

    public XmcWaveformV3ToV4Updater()
        : base(m_fromVersion, m_toVersion, XmcWaveformDataFileDefinition.FileDefinition.FileContentIdentifier, RowSize) { }
}
