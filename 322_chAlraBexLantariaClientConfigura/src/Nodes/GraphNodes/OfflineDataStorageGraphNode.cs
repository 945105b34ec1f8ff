/*
 * Exposes an offline data storage configuration to the configurator as bindable properties: its
 * disabled flag, how much data is kept in total and per file, output folder and filename with
 * their use-default switches, two-byte format, compression with an optional custom command,
 * log-report and summary file flags, and three option objects for data selection, reduction and
 * flagging. Every nested property class pairs one member of the wrapped OfflineDataStorage with a
 * StringTable key and passes reads and writes straight through. RegisterProperties creates one
 * instance of each and then lets the base class add its own.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;


namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;

internal class OfflineDataStorageGraphNode : ConfigurationNodeGraphNode<OfflineDataStorage>
{
  /// <summary>
  /// Public string names for the storage settings, for use by other code; the bound property
  /// objects in this class are built with StringTable values rather than these constants, so
  /// changing a constant does not rename a registered property.
  /// </summary>
  public const string NAME = "Name";

  public const string IS_DISABLED = "IsDisabled";

  public const string TOTAL_DATA_SPAN = "TotalDataSpan";

  public const string DATA_FILE_TIME_SPAN = "DataFileTimeSpan";

  public const string FOLDER = "Folder";

  public const string FILENAME = "Filename";

  public const string USE_DEFAULT_FOLDER = "UseDefaultFolder";

  public const string USE_DEFAULT_FILENAME = "UseDefaultFilename";

  public const string USE_TWO_BYTE_FORMAT = "UseTwoByteFormat";

  public const string COMPRESS_OUTPUT_FILES = "CompressOutputFiles";

  public const string USE_CUSTOM_COMPRESSION_COMMAND = "UseCustomCompressionCommand";

  public const string CUSTOM_COMPRESSION_COMMAND = "CustomCompressionCommand";

  public const string CREATE_LOG_REPORT_FILE = "CreateLogReportFile";

  public const string CREATE_SUMMARY_FILE = "CreateSummaryFile";

  /// <summary>
  /// Its text, OldDataSelectionOptions, is not the member name DataSelectionOptions, so code
  /// matching on this constant must use that exact text.
  /// </summary>
  public const string DATA_SELECTION_OPTIONS = "OldDataSelectionOptions";

  public const string DATA_REDUCTION_OPTIONS = "DataReductionOptions";

  public const string DATA_FLAGGING_OPTIONS = "DataFlaggingOptions";

 /// <summary>
 /// Binds the IsDisabled flag; the getter returns it and the setter overwrites it on the wrapped
 /// storage, with nothing else changed.
 /// </summary>
 private class IsDisabledProperty : ConfiguratorGraphNodeBindableProperty<OfflineDataStorage, bool>
  {
    public IsDisabledProperty(BaseConfiguratorGraphNode<OfflineDataStorage> graphNode)		: base(graphNode, StringTable.Get(29304))
    {
    }

    protected override bool GetValue(OfflineDataStorage node)
    {
      return node.IsDisabled;
    }

    protected override void SetValue(OfflineDataStorage node, bool value)
    {
      node.IsDisabled = value;
    }
  }

  /// <summary>
  /// Binds the Duration of data kept in total; TotalDataSpan and the per-file DataFileTimeSpan
  /// below are set independently, and nothing here checks that one fits inside the other.
  /// </summary>
  private class TotalDataSpanProperty : ConfiguratorGraphNodeBindableProperty<OfflineDataStorage, Duration>
  {
    public TotalDataSpanProperty(BaseConfiguratorGraphNode<OfflineDataStorage> graphNode)
      : base(graphNode, StringTable.Get(29595))
    {
    }

    protected override Duration GetValue(OfflineDataStorage node)
    {
      return node.TotalDataSpan;
    }

    protected override void SetValue(OfflineDataStorage node, Duration value)
    {
      node.TotalDataSpan = value;
    }
  }

  private class DataFileTimeSpanProperty : ConfiguratorGraphNodeBindableProperty<OfflineDataStorage, Duration>
  {
    public DataFileTimeSpanProperty(BaseConfiguratorGraphNode<OfflineDataStorage> graphNode)
      : base(graphNode, StringTable.Get(29573))
    {
    }

    protected override Duration GetValue(OfflineDataStorage node)
    {
      return node.DataFileTimeSpan;
    }

    protected override void SetValue(OfflineDataStorage node, Duration value)
    {
      node.DataFileTimeSpan = value;
    }
  }

  /// <summary>
  /// Folder and Filename are plain strings passed through unchanged, null or empty included; the
  /// UseDefaultFolder and UseDefaultFilename flags further down are separate properties, and
  /// setting one does not clear or alter the other in this class.
  /// </summary>
  private class FolderProperty : ConfiguratorGraphNodeBindableProperty<OfflineDataStorage, string>
  {
    public FolderProperty(BaseConfiguratorGraphNode<OfflineDataStorage> graphNode)
      : base(graphNode, StringTable.Get(29620))
    {
    }

    protected override string GetValue(OfflineDataStorage node)
    {
      return node.Folder;
    }

    protected override void SetValue(OfflineDataStorage node, string value)
    {
      node.Folder = value;
    }
  }

  private class FilenameProperty : ConfiguratorGraphNodeBindableProperty<OfflineDataStorage, string>
  {
    public FilenameProperty(BaseConfiguratorGraphNode<OfflineDataStorage> graphNode)		: base(graphNode, StringTable.Get(29629))
    {
    }

    protected override string GetValue(OfflineDataStorage node)
    {
      return node.Filename;
    }

    protected override void SetValue(OfflineDataStorage node, string value)
    {
      node.Filename = value;
    }
  }

  /// <summary>
  /// Flag paired with Folder; only its own value is written, so the folder string keeps whatever
  /// was last set.
  /// </summary>
  private class UseDefaultFolderProperty : ConfiguratorGraphNodeBindableProperty<OfflineDataStorage, bool>
  {
    public UseDefaultFolderProperty(BaseConfiguratorGraphNode<OfflineDataStorage> graphNode)		: base(graphNode, StringTable.Get(29604))
    {
    }

    protected override bool GetValue(OfflineDataStorage node)
    {
      return node.UseDefaultFolder;
    }

    protected override void SetValue(OfflineDataStorage node, bool value)
    {
      node.UseDefaultFolder = value;
    }
  }

  /// <summary>
  /// Flag paired with Filename, stored independently in the same way as UseDefaultFolder.
  /// </summary>
  private class UseDefaultFilenameProperty : ConfiguratorGraphNodeBindableProperty<OfflineDataStorage, bool>
  {
    public UseDefaultFilenameProperty(BaseConfiguratorGraphNode<OfflineDataStorage> graphNode)		: base(graphNode, StringTable.Get(29659))
    {
    }

    protected override bool GetValue(OfflineDataStorage node)
    {
      return node.UseDefaultFilename;
    }

    protected override void SetValue(OfflineDataStorage node, bool value)
    {
      node.UseDefaultFilename = value;
    }
  }

  /// <summary>
  /// Binds the two-byte format switch as a plain boolean with direct read and write.
  /// </summary>
  private class UseTwoByteFormatProperty : ConfiguratorGraphNodeBindableProperty<OfflineDataStorage, bool>
  {
    public UseTwoByteFormatProperty(BaseConfiguratorGraphNode<OfflineDataStorage> graphNode)		: base(graphNode, StringTable.Get(29640))
    {
    }

    protected override bool GetValue(OfflineDataStorage node)
    {
      return node.UseTwoByteFormat;
    }

    protected override void SetValue(OfflineDataStorage node, bool value)
    {
      node.UseTwoByteFormat = value;
    }
  }

  /// <summary>
  /// Compression switch; together with UseCustomCompressionCommand and CustomCompressionCommand
  /// after it these are three independent values, each written on its own, with no coupling between
  /// them in this class.
  /// </summary>
  private class CompressOutputFilesProperty : ConfiguratorGraphNodeBindableProperty<OfflineDataStorage, bool>
  {
    public CompressOutputFilesProperty(BaseConfiguratorGraphNode<OfflineDataStorage> graphNode)	: base(graphNode, StringTable.Get(29695))
    {
    }

    protected override bool GetValue(OfflineDataStorage node)
    {
      return node.CompressOutputFiles;
    }

    protected override void SetValue(OfflineDataStorage node, bool value)
    {
      node.CompressOutputFiles = value;
    }
  }

  private class UseCustomCompressionCommandProperty : ConfiguratorGraphNodeBindableProperty<OfflineDataStorage, bool>
  {
    public UseCustomCompressionCommandProperty(BaseConfiguratorGraphNode<OfflineDataStorage> graphNode)		: base(graphNode, StringTable.Get(29459))
    {
    }

    protected override bool GetValue(OfflineDataStorage node)
    {
      return node.UseCustomCompressionCommand;
    }

    protected override void SetValue(OfflineDataStorage node, bool value)
    {
      node.UseCustomCompressionCommand = value;
    }
  }

  /// <summary>
  /// The command text is stored exactly as given; this class neither parses nor runs it.
  /// </summary>
  private class CustomCompressionCommandProperty : ConfiguratorGraphNodeBindableProperty<OfflineDataStorage, string>
  {
    public CustomCompressionCommandProperty(BaseConfiguratorGraphNode<OfflineDataStorage> graphNode)		: base(graphNode, StringTable.Get(29455))
    {
    }

    protected override string GetValue(OfflineDataStorage node)
    {
      return node.CustomCompressionCommand;
    }

    protected override void SetValue(OfflineDataStorage node, string value)
    {
      node.CustomCompressionCommand = value;
    }
  }

  /// <summary>
  /// The log-report and summary file flags mirror the same two settings on the data-purge node but
  /// are bound to this storage's own members.
  /// </summary>
  private class CreateLogReportFileProperty : ConfiguratorGraphNodeBindableProperty<OfflineDataStorage, bool>
  {
    public CreateLogReportFileProperty(BaseConfiguratorGraphNode<OfflineDataStorage> graphNode)		: base(graphNode, StringTable.Get(29478))
    {
    }

    protected override bool GetValue(OfflineDataStorage node)
    {
      return node.CreateLogReportFile;
    }

    protected override void SetValue(OfflineDataStorage node, bool value)
    {
      node.CreateLogReportFile = value;
    }
  }

  private class CreateSummaryFileProperty : ConfiguratorGraphNodeBindableProperty<OfflineDataStorage, bool>
  {
    public CreateSummaryFileProperty(BaseConfiguratorGraphNode<OfflineDataStorage> graphNode)		: base(graphNode, StringTable.Get(29530))
    {
    }

    protected override bool GetValue(OfflineDataStorage node)
    {
      return node.CreateSummaryFile;
    }

    protected override void SetValue(OfflineDataStorage node, bool value)
    {
      node.CreateSummaryFile = value;
    }
  }

  /// <summary>
  /// The three option properties below bind objects typed by IDataSelectionOptions,
  /// DataReductionOptions and IDataFlaggingOptions; SetValue hands the new object to the model's
  /// setter, and GetValue returns whatever the model's getter gives back.
  /// </summary>
  private class DataSelectionOptionsProperty : ConfiguratorGraphNodeBindableProperty<OfflineDataStorage, IDataSelectionOptions>
  {
    public DataSelectionOptionsProperty(BaseConfiguratorGraphNode<OfflineDataStorage> graphNode)			: base(graphNode, StringTable.Get(29512))
    {
    }

    protected override IDataSelectionOptions GetValue(OfflineDataStorage node)
    {
      return node.DataSelectionOptions;
    }

    protected override void SetValue(OfflineDataStorage node, IDataSelectionOptions value)
    {
      node.DataSelectionOptions = value;
    }
  }

  private class DataReductionOptionsProperty : ConfiguratorGraphNodeBindableProperty<OfflineDataStorage, DataReductionOptions>
  {
    public DataReductionOptionsProperty(BaseConfiguratorGraphNode<OfflineDataStorage> graphNode)		: base(graphNode, StringTable.Get(29536))
    {
    }

    protected override DataReductionOptions GetValue(OfflineDataStorage node)
    {
      return node.DataReductionOptions;
    }

    protected override void SetValue(OfflineDataStorage node, DataReductionOptions value)
    {
      node.DataReductionOptions = value;
    }
  }

  /// <summary>
  /// Flagging options are typed by the IDataFlaggingOptions interface, so any implementation of it
  /// can be assigned through this property.
  /// </summary>
  private class DataFlaggingOptionsProperty : ConfiguratorGraphNodeBindableProperty<OfflineDataStorage, IDataFlaggingOptions>
  {
    public DataFlaggingOptionsProperty(BaseConfiguratorGraphNode<OfflineDataStorage> graphNode)		: base(graphNode, StringTable.Get(29851))
    {
    }

    protected override IDataFlaggingOptions GetValue(OfflineDataStorage node)
    {
      return node.DataFlaggingOptions;
    }

    protected override void SetValue(OfflineDataStorage node, IDataFlaggingOptions value)
    {
      node.DataFlaggingOptions = value;
    }
  }

  /// <summary>
  /// Passes the storage object on to the base node unchanged; no properties are created here, only
  /// in RegisterProperties.
  /// </summary>
  public OfflineDataStorageGraphNode(OfflineDataStorage offlineDataStorage)
    : base(offlineDataStorage)
  {
  }

  /// <summary>
  /// Creates one bound property for each of the sixteen settings, in the same order as the nested
  /// classes, and only then calls base.RegisterProperties, so the inherited properties are added
  /// after these; a new setting needs its own nested class and a RegisterProperty call here.
  /// </summary>
  protected override void RegisterProperties()
  {
    RegisterProperty(new IsDisabledProperty(this));
    RegisterProperty(new TotalDataSpanProperty(this));
    RegisterProperty(new DataFileTimeSpanProperty(this));
    RegisterProperty(new FolderProperty(this));
    RegisterProperty(new FilenameProperty(this));
    RegisterProperty(new UseDefaultFolderProperty(this));
    RegisterProperty(new UseDefaultFilenameProperty(this));
    RegisterProperty(new UseTwoByteFormatProperty(this));
    RegisterProperty(new CompressOutputFilesProperty(this));
    RegisterProperty(new UseCustomCompressionCommandProperty(this));
    RegisterProperty(new CustomCompressionCommandProperty(this));
    RegisterProperty(new CreateLogReportFileProperty(this));
    RegisterProperty(new CreateSummaryFileProperty(this));
    RegisterProperty(new DataSelectionOptionsProperty(this));
    RegisterProperty(new DataReductionOptionsProperty(this));
    RegisterProperty(new DataFlaggingOptionsProperty(this));
    base.RegisterProperties();
  }
}
