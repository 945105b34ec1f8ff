/*
 * Supplies a typed connector style whose target type is MasterDetailDiagramConnector and which
 * reuses every property accessor inherited from DiagramConnectorStyle unchanged.
 */
namespace DevExpress.Xpf.DataAccess.Native.Editors.TypedStyles {
	using System;
	using System.Windows;
	using System.Windows.Markup;
	using DevExpress.Xpf.TypedStyles;
	using DevExpress.Xpf.Diagram.TypedStyles;
	public class MasterDetailDiagramConnectorStyle : DiagramConnectorStyle {
		protected override System.Type GetTargetType() { return typeof(DevExpress.Xpf.DataAccess.Native.Editors.MasterDetailDiagramConnector); }
	}
}
