/*
 * Supplies the logical functions pane with the logical functions of the Xtran module it shows,
 * exposed as the general DmsLogicalFunction type.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;

[ToolboxItem(false)]
public class DmsXtranLogicalFunctionsPane : DmsLogicalFunctionsPane
{
	internal override IEnumerable<DmsLogicalFunction> GetLogicalFunctions()
	{
		// Cast is lazy, so each element is converted only as the caller enumerates.
		return GetObject<DmsXtranModule>().LogicalFunctions.Cast<DmsLogicalFunction>();
	}
}
