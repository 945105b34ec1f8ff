/*
 * Derives from DiagramConnectorTriggerExtension without adding any members, so it exposes only the
 * connector trigger setters it inherits.
 */
namespace DevExpress.Xpf.DataAccess.Native.Editors.TypedStyles {
	using System.Windows;
	using DevExpress.Xpf.TypedStyles;
	using DevExpress.Xpf.Diagram.TypedStyles;
	public class MasterDetailDiagramConnectorTriggerExtension : DiagramConnectorTriggerExtension {
	}
}
