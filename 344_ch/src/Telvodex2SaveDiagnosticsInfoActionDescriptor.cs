/*
 * Describes the diagnostics save action. It gives the base a name plus the file extension and
 * filter used when saving. It builds a new Telvodex2SaveDiagnosticsInfoAction for each node,
 * leaving the node type check to the action.
 */
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.SaveDiagnosticsInfo;

internal class Telvodex2SaveDiagnosticsInfoActionDescriptor : SaveDiagnosticsInfoActionDescriptor
{
	protected override string FileExtension => KKRUKGYQPI.SEQUGERPPM(13733);

	protected override string FileFilter => KKRUKGYQPI.SEQUGERPPM(12583);

	public Telvodex2SaveDiagnosticsInfoActionDescriptor()
		: base(KKRUKGYQPI.SEQUGERPPM(12649))
	{
	}

	protected override SaveDiagnosticsInfoAction CreateAction(ISystemManagerNode node)
	{
		return new Telvodex2SaveDiagnosticsInfoAction(node);
	}
}
