/*
 * Static, read-only catalogue of the standard content kinds a data repository can hold, each built
 * from a fixed Guid, a localized display name and a flag saying whether a variable-size data file
 * is needed. Because equality and hashing of DataRepositoryContentIdentifier use only the Guid,
 * these fields match identifiers built elsewhere from the same Guid whatever their name, and
 * changing a Guid here breaks that match. The names are read from Resources once, when the class
 * is first initialized, in the resource culture set at that moment; a later culture change does
 * not rename them.
 */
using ch.AlraBex.Lantaria.DataRepository.Properties;
using System;

namespace ch.AlraBex.Lantaria.DataRepository
{
  using Resources = ch.AlraBex.Lantaria.DataRepository.Properties.Resources;
  /// <summary>
  /// Provides standard identifiers for records, meta data, etc. of data repository content.
  /// </summary>
  public static class StandardDataRepositoryContentIdentifierProvider
  {
    /// <summary>
    /// If a name lookup yields null, the constructor throws ArgumentNullException and the whole
    /// class fails to initialize, so every resource key used here must exist.
    /// </summary>
    public static readonly DataRepositoryContentIdentifier AlarmEventsDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("110FC59A-1C5D-4E74-A63F-49A397E59786"), Resources.DataRepositoryContent_AlarmEventsData, false);

    /// <summary>
    /// The event, diagnostic and state entries all pass false for the variable-size data file flag.
    /// </summary>
    public static readonly DataRepositoryContentIdentifier SystemEventsDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("62077F45-0ACC-4DCD-8686-7D1B4CAB5958"), Resources.DataRepositoryContent_SystemEventsData, false);

    public static readonly DataRepositoryContentIdentifier UserEventsDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("B8A4C3B6-C482-4F7C-875F-63FE08BABAC8"), Resources.DataRepositoryContent_UserEventsData, false);

    public static readonly DataRepositoryContentIdentifier DataDiagnosticEventsDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("F6B0A578-A7C9-45A1-992B-F637B29CBFD9"), Resources.DataRepositoryContent_DataDiagnosticEventsData, false);

    public static readonly DataRepositoryContentIdentifier StatesDataRepositoryContentIdentifier = 
      new DataRepositoryContentIdentifier(new Guid("97730C70-A1E3-4BF1-BEFB-09D35FC29538"), Resources.DataRepositoryContent_StatesData, false);

    /// <summary>
    /// Among the analysis parameter kinds, only orbit, spectrum and waveform pass true; cartesian
    /// pair, frequency line, phasor, scalar and vector pass false.
    /// </summary>
    public static readonly DataRepositoryContentIdentifier CartesianPairAnalysisParameterDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("330129D7-FEB9-40ED-9DD4-C384B5F0736C"), Resources.DataRepositoryContent_CartesianPairAnalysisParameterData, false);

    public static readonly DataRepositoryContentIdentifier FrequencyLineAnalysisParameterDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("A80AB20A-392A-4228-AB17-ABF5B011763A"), Resources.DataRepositoryContent_FrequencyLineAnalysisParameterData, false);

    /// <summary>
    /// Passes true for NeedVariableSizeDataFile, one of the three entries in this class that do.
    /// </summary>
    public static readonly DataRepositoryContentIdentifier OrbitAnalysisParameterDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("8434D9F0-1967-4EB4-9AA0-8B5B1132DBA3"), Resources.DataRepositoryContent_OrbitAnalysisParameterData, true);

    public static readonly DataRepositoryContentIdentifier PhasorAnalysisParameterDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("51096A7A-011B-462A-A5C4-E2C780C42005"), Resources.DataRepositoryContent_PhasorAnalysisParameterData, false);

    public static readonly DataRepositoryContentIdentifier ScalarAnalysisParameterDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("9C483AE2-E070-4C2D-9CC2-B43B3DDD3874"), Resources.DataRepositoryContent_ScalarAnalysisParameterData, false);

    /// <summary>
    /// Second of the three entries passing true for NeedVariableSizeDataFile.
    /// </summary>
    public static readonly DataRepositoryContentIdentifier SpectrumAnalysisParameterDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("AEDC3CB3-D91E-47A4-BC17-EF6DF181EE2B"), Resources.DataRepositoryContent_SpectrumAnalysisParameterData, true);

    public static readonly DataRepositoryContentIdentifier VectorAnalysisParameterDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("6026FAC7-FAF3-4C2C-A3E8-F89315C419A8"), Resources.DataRepositoryContent_VectorAnalysisParameterData, false);

    /// <summary>
    /// Third and last entry passing true for NeedVariableSizeDataFile.
    /// </summary>
    public static readonly DataRepositoryContentIdentifier WaveformAnalysisParameterDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("2DA42419-E730-4611-8C2D-A1D965B88270"), Resources.DataRepositoryContent_WaveformAnalysisParameterData, true);

    /// <summary>
    /// The four remaining entries, general information, direct data, server configuration and
    /// server access rights, all pass false.
    /// </summary>
    public static readonly DataRepositoryContentIdentifier GeneralInformationDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("8D69C940-964E-4e7a-B975-CB901AD2A7BD"), Resources.DataRepositoryContent_GeneralInformationData, false);

    public static readonly DataRepositoryContentIdentifier DirectDataDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("CA598968-F86D-4ee4-8307-BBE95000BCA7"), Resources.DataRepositoryContent_DirectData, false);

    public static readonly DataRepositoryContentIdentifier ServerConfigurationDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("8426E8E5-7BEB-4746-BE7F-8915A0A2F4CC"), Resources.DataRepositoryContent_ServerConfiguration, false);

    public static readonly DataRepositoryContentIdentifier ServerAccessRightsDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("F4462028-EB45-47D5-826C-86909E3515CB"), Resources.DataRepositoryContent_ServerAccessRight, false);
  }
}
