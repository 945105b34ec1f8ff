/*
 * Provides the logical functions of the base pane from the current XMSI module, viewing each as a
 * DmsLogicalFunction.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration.Dms;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xmsi;

/// <summary>
/// Description of <see cref="DmsXmsiLogicalFunctionsPane"/>.
/// </summary>
[ToolboxItem(false)]
public class DmsXmsiLogicalFunctionsPane : DmsLogicalFunctionsPane
{
	#region Methods

	internal override IEnumerable<DmsLogicalFunction> GetLogicalFunctions()
	{
		return GetObject<DmsXmsiModule>().LogicalFunctions.Cast<DmsLogicalFunction>();
	}

	#endregion
}
