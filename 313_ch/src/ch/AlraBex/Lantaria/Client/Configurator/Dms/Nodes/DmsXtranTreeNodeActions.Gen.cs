namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes
{
internal static class DmsXtranSpeedExtractionTreeNodeActions
{
public static readonly Guid CreateDmsXtranScalarDataEntityActionViewBagGuid = new Guid("893245d4-f25d-463b-bb0e-c9079584e089");
}
internal static class DmsXtranTimeDomainExtractionTreeNodeActions
{
public static readonly Guid CreateDmsXtranScalarDataEntityActionViewBagGuid = new Guid("48eb12c5-0f75-4258-b71d-192b2cf9cc2e");
}
internal static class DmsXtranShaftRelativeProcessingBlockTreeNodeActions
{
public static readonly Guid CreateDmsXtranTimeDomainExtractionActionViewBagGuid = new Guid("2fd295a5-2096-47f0-9bda-1d2ed150bbab");
public static readonly Guid CreateDmsXtranFrequencyDomainExtractionActionViewBagGuid = new Guid("4e8b1d4a-790c-4f40-89b9-6cb4bd9744ca");
}
}
