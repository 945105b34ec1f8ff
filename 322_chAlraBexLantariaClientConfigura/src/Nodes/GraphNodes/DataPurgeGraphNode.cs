/*
 * Exposes a data-purge configuration's settings to the configurator as bindable properties: a
 * disabled flag, the online database time span, and flags for writing log-report and summary
 * files. Each nested property class reads and writes one member of the wrapped DataPurge directly,
 * with no conversion or check. RegisterProperties adds all four before the inherited ones, and the
 * public string constants name those settings for code outside this class.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;


namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;

internal class DataPurgeGraphNode : ConfigurationNodeGraphNode<DataPurge>
{
  /// <summary>
  /// Constant names for the purge settings, offered to other code; the property objects below are
  /// built with StringTable values rather than these strings, so changing a constant does not
  /// rename a registered property.
  /// </summary>
  public const string NAME = "Name";

  public const string IS_DISABLED = "IsDisabled";

  public const string ONLINE_DATABASE_TIME_SPAN = "OnlineDatabaseTimeSpan";

  public const string CREATE_LOG_REPORT_FILE = "CreateLogReportFile";

  public const string CREATE_SUMMARY_FILE = "CreateSummaryFile";

  private class IsDisabledProperty : ConfiguratorGraphNodeBindableProperty<DataPurge, bool>
  {
    public IsDisabledProperty(BaseConfiguratorGraphNode<DataPurge> graphNode)		: base(graphNode, StringTable.Get(29222))
    {
    }

    protected override bool GetValue(DataPurge node)
    {
      return node.IsDisabled;
    }

    protected override void SetValue(DataPurge node, bool value)
    {
      node.IsDisabled = value;
    }
  }

  /// <summary>
  /// Binds the Duration that the purge keeps online; the value is stored as given, with no range
  /// check in this class.
  /// </summary>
  private class OnlineDatabaseTimeSpanProperty : ConfiguratorGraphNodeBindableProperty<DataPurge, Duration>
  {
    public OnlineDatabaseTimeSpanProperty(BaseConfiguratorGraphNode<DataPurge> graphNode)
      : base(graphNode, StringTable.Get(29267))
    {
    }

    protected override Duration GetValue(DataPurge node)
    {
      return node.OnlineDatabaseTimeSpan;
    }

    protected override void SetValue(DataPurge node, Duration value)
    {
      node.OnlineDatabaseTimeSpan = value;
    }
  }

  private class CreateLogReportFileProperty : ConfiguratorGraphNodeBindableProperty<DataPurge, bool>
  {
    public CreateLogReportFileProperty(BaseConfiguratorGraphNode<DataPurge> graphNode)		: base(graphNode, StringTable.Get(29252))
    {
    }

    protected override bool GetValue(DataPurge node)
    {
      return node.CreateLogReportFile;
    }

    protected override void SetValue(DataPurge node, bool value)
    {
      node.CreateLogReportFile = value;
    }
  }

  private class CreateSummaryFileProperty : ConfiguratorGraphNodeBindableProperty<DataPurge, bool>
  {
    public CreateSummaryFileProperty(BaseConfiguratorGraphNode<DataPurge> graphNode)	: base(graphNode, StringTable.Get(29285))
    {
    }

    protected override bool GetValue(DataPurge node)
    {
      return node.CreateSummaryFile;
    }

    protected override void SetValue(DataPurge node, bool value)
    {
      node.CreateSummaryFile = value;
    }
  }

  public DataPurgeGraphNode(DataPurge dataPurge)
    : base(dataPurge)
  {
  }

  /// <summary>
  /// The four purge properties are registered before base.RegisterProperties adds the inherited
  /// ones; a new setting needs a nested class here and its own RegisterProperty call.
  /// </summary>
  protected override void RegisterProperties()
  {
    RegisterProperty(new IsDisabledProperty(this));
    RegisterProperty(new OnlineDatabaseTimeSpanProperty(this));
    RegisterProperty(new CreateLogReportFileProperty(this));
    RegisterProperty(new CreateSummaryFileProperty(this));
    base.RegisterProperties();
  }
}
