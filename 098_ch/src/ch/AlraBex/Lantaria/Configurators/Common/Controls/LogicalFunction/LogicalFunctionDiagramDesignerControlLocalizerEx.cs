/*
 * Replaces the diagram's stencil toolbar tool title with a localized string.
 */
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Localization;
using DevExpress.Utils.Localization;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.LogicalFunction;

public class LogicalFunctionDiagramDesignerControlLocalizerEx : DiagramControlLocalizer
{
    protected override void PopulateStringTable()
    {
        // The defaults are filled first, so the entry added next overrides one of them.
        base.PopulateStringTable();
        AddString(DiagramControlStringId.ToolTitleStencilToolbarState, global::ch.AlraBex.Lantaria.Localization.Packages.Common.LogicalFunction.Tools_Title);
    }
}
