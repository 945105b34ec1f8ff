using System;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
  /// <summary>
  /// Describes what's needed to read and write an analysis parameters file
  /// </summary>
  internal class HdAnalysisParametersFileDefinition : IHdAnalysisParametersFileDefinition
  {
    #region Private Fields

    /// <summary>
    /// Called for every row. The definitions pass the type-specific writer, e.g.
    /// HdFrequencyLineAnalysisParametersFileRowWriter.Serialize, which casts the item to its own
    /// type.
    /// </summary>
    private readonly Action<ThreadSafeBinaryWriter, ThreadSafeBinaryWriter, IAnalysisParameterItem> _writeAction;
    #endregion Private Fields

    #region Implementation of IHdAnalysisParametersFileDefinition

    /// <summary>
    /// Gets the file header information providing informaton to read the file header.
    /// </summary>
    public IFileHeaderInformation FileHeaderInformation { get; }

    /// <summary>
    /// Gets the Content identifier used in DataRepository files.
    /// </summary>
    public DataRepositoryContentIdentifier FileContentIdentifier { get; }

    /// <summary>
    /// Gets the analysis parameter type
    /// </summary>
    public AnalysisParameterType AnalysisParameterType { get; }

    /// <summary>
    /// Gets the current file protocol version.
    /// </summary>
    public Version CurrentFileVersion { get; }

    /// <summary>
    /// Gets the user friendly name of the file. E.g.  Sensor Temperature/Gap.
    /// </summary>
    public string UserFriendlyName { get; }

    #endregion Implementation of IHdAnalysisParametersFileDefinition

    #region Constructors
    /// <summary>
    /// Initializes a new instance of this class.
    /// </summary>
    /// <param name="fileContentIdentifier">The content identifier of this file.</param>
    /// <param name="analysisParameterType">analysis parameter type defining the measurement channel kind (and unit type) of this file</param>
    /// <param name="currentFileVersion">Current version of the file.</param>
    /// <param name="writeAction">action writing an analysis parameter item as a row of the file</param>
    /// <param name="userFriendlyName">The user friendly name of the file to use in the user interface.</param>
    public HdAnalysisParametersFileDefinition(DataRepositoryContentIdentifier fileContentIdentifier, AnalysisParameterType analysisParameterType, Version currentFileVersion, Action<ThreadSafeBinaryWriter, ThreadSafeBinaryWriter, IAnalysisParameterItem> writeAction, string userFriendlyName)
    {
      // writeAction and fileContentIdentifier are required. The name, version and type are stored
      // as given, without checks.
      _writeAction = writeAction ?? throw new ArgumentNullException(StringTable.Get(37281));
      UserFriendlyName = userFriendlyName;
      // All analysis parameter types share this one header layout, whatever analysisParameterType
      // is.
      FileHeaderInformation = HdFileHeaderInformationProvider.AnalysisParameterFileHeaderInformation;
      FileContentIdentifier = fileContentIdentifier ?? throw new ArgumentNullException(StringTable.Get(37167));
      // This version goes into the header, and readers are chosen by it. It must match the version
      // key of the matching reader builder.
      CurrentFileVersion = currentFileVersion;
      AnalysisParameterType = analysisParameterType;
    }
    #endregion Constructors

    #region Public Methods
    /// <summary>
    /// Writes a row in the file.
    /// </summary>
    /// <param name="binaryWriter">The binary writer.</param>
    /// <param name="variableSizeDataBinaryWriter">The binary writer which is used for writing any variable sized data.</param>
    /// <param name="item">analysis parameter item to write in the file.</param>
    public void Write(ThreadSafeBinaryWriter binaryWriter, ThreadSafeBinaryWriter variableSizeDataBinaryWriter, IAnalysisParameterItem item)
    {
      // Row layout and use of the side stream depend entirely on the delegate. This class adds no
      // framing of its own.
      _writeAction(binaryWriter, variableSizeDataBinaryWriter, item);
    }
    #endregion Public Methods
  }
}
