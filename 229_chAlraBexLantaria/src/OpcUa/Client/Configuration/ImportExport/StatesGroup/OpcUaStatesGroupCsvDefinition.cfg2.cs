namespace ch.AlraBex.Lantaria.OpcUa.Client.Configuration.ImportExport.StatesGroup
{
  public partial class OpcUaStatesGroupCsvDefinition
  {
    private const string DEVICE_DEFAULT_NAME_PATTERN_FORMAT = "{0}";
  }
}
