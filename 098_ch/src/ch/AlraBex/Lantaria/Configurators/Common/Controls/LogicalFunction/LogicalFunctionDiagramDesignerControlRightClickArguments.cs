/*
 * Carries the diagram and the shape involved in a right-click.
 */
using DevExpress.Xpf.Diagram;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.LogicalFunction;

public class LogicalFunctionDiagramDesignerControlRightClickArguments
{
    public LogicalFunctionDiagramDesignerControl Diagram { get; set; }
    public DiagramShape Item { get; set; }
}
