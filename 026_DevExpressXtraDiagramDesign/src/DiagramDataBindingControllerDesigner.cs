/*
 * Supplies the smart-tag panel for DiagramDataBindingController at design time. The designer hands
 * the base class a nested action list. That list adds a connectors source, the two connector end
 * members and the layout kind to the shared data source and key member items. Every property on
 * the list reads straight from the controller and writes back through
 * EditorContextHelper.SetPropertyValue with the controller's site, the same path the base list's
 * properties use.
 */
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using DevExpress.Data.Design;
using DevExpress.Design.DataAccess.UI;
using DevExpress.Design;
using DevExpress.Internal;
using DevExpress.Utils.Design;
using DevExpress.Utils.Filtering;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Native;
using DevExpress.Utils.About;
using System.Collections.Generic;
using DevExpress.Data;
using DevExpress.Data.Access;
using System.ComponentModel.Design.Serialization;
using DevExpress.Utils;
using DevExpress.XtraDiagram.Utils;
using DevExpress.XtraDiagram.ViewInfo;
using DevExpress.XtraDiagram.Designer;
using System.Windows.Forms;
using DevExpress.DataAccess.Native.ObjectBinding;
namespace DevExpress.XtraDiagram.Design {
	public class DiagramDataBindingControllerDesigner : DiagramDataBindingControllerDesignerBase {
		protected override DesignerActionList CreateActionList() {
			return new DataBindingActionList(this);
		}
		class DataBindingActionList : DataBindingActionListBase {
			/// <summary>
			/// Each property name is taken from a lambda once per type, so it follows a rename of
			/// the controller property. The same strings name the items added below, and WinForms
			/// resolves each DesignerActionPropertyItem to the list property with that name, so the
			/// list property must keep matching.
			/// </summary>
			static readonly string LayoutKindPropertyName = ExpressionHelper.GetPropertyName<DiagramDataBindingController, DiagramLayoutKind>(x => x.LayoutKind);
			static readonly string ConnectorsSourcePropertyName = ExpressionHelper.GetPropertyName<DiagramDataBindingController, IEnumerable>(x => x.ConnectorsSource);
			static readonly string ConnectorFromMemberPropertyName = ExpressionHelper.GetPropertyName<DiagramDataBindingController, string>(x => x.ConnectorFromMember);
			static readonly string ConnectorToMemberPropertyName = ExpressionHelper.GetPropertyName<DiagramDataBindingController, string>(x => x.ConnectorToMember);
			/// <summary>
			/// Passes false, so the base list adds no data source wizard item for this controller.
			/// </summary>
			public DataBindingActionList(DiagramDataBindingControllerDesignerBase designer) : base(designer, false) { }
			DiagramDataBindingController Controller {
				get {
					// Casts the base controller; this throws InvalidCastException if the list is
					// attached to another controller type.
					return (DiagramDataBindingController)base.Controller;
				}
			}
			[AttributeProvider(typeof(IListSource))]
			public object ConnectorsSource {
				get { return Controller.ConnectorsSource; }
				set { EditorContextHelper.SetPropertyValue(Controller.Site, Controller, ConnectorsSourcePropertyName, value); }
			}
			public DiagramLayoutKind LayoutKind {
				get { return Controller.LayoutKind; }
				set { EditorContextHelper.SetPropertyValue(Controller.Site, Controller, LayoutKindPropertyName, value); }
			}
			/// <summary>
			/// The member choices for both connector ends come from the converter below, which
			/// reads ConnectorsSource rather than DataSource.
			/// </summary>
			[TypeConverter(typeof(DataBindingDesignerConnectorsMemberConverter))]
			public string ConnectorFromMember {
				get { return Controller.ConnectorFromMember; }
				set { EditorContextHelper.SetPropertyValue(Controller.Site, Controller, ConnectorFromMemberPropertyName, value); }
			}
			[TypeConverter(typeof(DataBindingDesignerConnectorsMemberConverter))]
			public string ConnectorToMember {
				get { return Controller.ConnectorToMember; }
				set { EditorContextHelper.SetPropertyValue(Controller.Site, Controller, ConnectorToMemberPropertyName, value); }
			}
			protected override void PopulateActionsCollection(DesignerActionItemCollection res) {
				base.PopulateActionsCollection(res);
				// Runs after the base items, so Layout Kind is added last, after Clear Existing
				// Items.
				res.Add(new DesignerActionPropertyItem(LayoutKindPropertyName, "Layout Kind", DataCategoryName));
			}
			protected override void PopulateMemberProperties(DesignerActionItemCollection res) {
				// Called by the base PopulateActionsCollection between Choose Data Source and
				// Clear Existing Items, giving the order Key Member, Choose Connectors Source,
				// Connector From Member, Connector To Member.
				base.PopulateMemberProperties(res);
				res.Add(new DesignerActionPropertyItem(ConnectorsSourcePropertyName, "Choose Connectors Source", DataCategoryName));
				res.Add(new DesignerActionPropertyItem(ConnectorFromMemberPropertyName, "Connector From Member", DataCategoryName));
				res.Add(new DesignerActionPropertyItem(ConnectorToMemberPropertyName, "Connector To Member", DataCategoryName));
			}
			public class DataBindingDesignerConnectorsMemberConverter : DataMemberConverterBase<DataBindingActionList> {
				protected DataBindingDesignerConnectorsMemberConverter()
					: base(x => x.ConnectorsSource) {
				}
			}
		}
	}
}
