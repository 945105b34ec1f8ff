/*
 * Supplies the smart-tag panel for DiagramOrgChartController at design time. Its action list adds
 * parent and children-path members, layout kind, generation and expansion depths, and the
 * expand-subordinates button mode to the shared data binding list. Each property reads from the
 * controller and writes through EditorContextHelper.SetPropertyValue, using the controller's site
 * and a name captured from a lambda. The same name labels the matching smart-tag item, so the list
 * property and the controller property must keep one name.
 */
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
	public class DiagramOrgChartControllerDesigner : DiagramDataBindingControllerDesignerBase {
		protected override DesignerActionList CreateActionList() {
			return new OrgChartActionList(this);
		}
		class OrgChartActionList : DataBindingActionListBase {
			static readonly string ParentMemberPropertyName = ExpressionHelper.GetPropertyName<DiagramOrgChartController, string>(x => x.ParentMember);
			static readonly string ChildrenPathPropertyName = ExpressionHelper.GetPropertyName<DiagramOrgChartController, string>(x => x.ChildrenPath);
			static readonly string LayoutKindPropertyName = ExpressionHelper.GetPropertyName<DiagramOrgChartController, DiagramLayoutKind>(x => x.LayoutKind);
			static readonly string GenerationDepthPropertyName = ExpressionHelper.GetPropertyName<DiagramOrgChartController, int>(x => x.GenerationDepth);
			static readonly string ExpansionDepthPropertyName = ExpressionHelper.GetPropertyName<DiagramOrgChartController, int>(x => x.ExpansionDepth);
			static readonly string ExpandSubordinatesButtonModePropertyName = ExpressionHelper.GetPropertyName<DiagramOrgChartController, ExpandSubordinatesButtonMode>(x => x.ExpandSubordinatesButtonMode);
			/// <summary>
			/// Passes true, so this panel also shows the data source wizard item.
			/// </summary>
			public OrgChartActionList(DiagramDataBindingControllerDesignerBase designer) : base(designer, true) { }
			DiagramOrgChartController Controller {
				get {
					// Hides the base Controller with a cast; an attached controller of another
					// type throws InvalidCastException here.
					return (DiagramOrgChartController)base.Controller;
				}
			}
			/// <summary>
			/// ParentMember and ChildrenPath use the data member converter, so their choices come
			/// from DataSource, the same fields offered for Key Member.
			/// </summary>
			[TypeConverter(typeof(DataBindingDesignerDataMemberConverter))]
			public object ParentMember {
				get { return Controller.ParentMember; }
				set { EditorContextHelper.SetPropertyValue(Controller.Site, Controller, ParentMemberPropertyName, value); }
			}
			[TypeConverter(typeof(DataBindingDesignerDataMemberConverter))]
			public object ChildrenPath {
				get { return Controller.ChildrenPath; }
				set { EditorContextHelper.SetPropertyValue(Controller.Site, Controller, ChildrenPathPropertyName, value); }
			}
			public DiagramLayoutKind LayoutKind {
				get { return Controller.LayoutKind; }
				set { EditorContextHelper.SetPropertyValue(Controller.Site, Controller, LayoutKindPropertyName, value); }
			}
			public int GenerationDepth {
				get { return Controller.GenerationDepth; }
				set { EditorContextHelper.SetPropertyValue(Controller.Site, Controller, GenerationDepthPropertyName, value); }
			}
			public int ExpansionDepth {
				get { return Controller.ExpansionDepth; }
				set { EditorContextHelper.SetPropertyValue(Controller.Site, Controller, ExpansionDepthPropertyName, value); }
			}
			public ExpandSubordinatesButtonMode ExpandSubordinatesButtonMode {
				get { return Controller.ExpandSubordinatesButtonMode; }
				set { EditorContextHelper.SetPropertyValue(Controller.Site, Controller, ExpandSubordinatesButtonModePropertyName, value); }
			}
			/// <summary>
			/// Combined with the base order, the full panel reads Run Template Designer, wizard,
			/// Choose Data Source, Key Member, Parent Member, Children Path, Clear Existing Items,
			/// then the four layout items added here.
			/// </summary>
			protected override void PopulateActionsCollection(DesignerActionItemCollection res) {
				base.PopulateActionsCollection(res);
				res.Add(new DesignerActionPropertyItem(LayoutKindPropertyName, "Layout Kind", DataCategoryName));
				res.Add(new DesignerActionPropertyItem(GenerationDepthPropertyName, "Generation Depth", DataCategoryName));
				res.Add(new DesignerActionPropertyItem(ExpansionDepthPropertyName, "Expansion Depth", DataCategoryName));
				res.Add(new DesignerActionPropertyItem(ExpandSubordinatesButtonModePropertyName, "Expand Subordinates Button Mode", DataCategoryName));
			}
			protected override void PopulateMemberProperties(DesignerActionItemCollection res) {
				// The base call adds Key Member first, so Parent Member and Children Path follow
				// it.
				base.PopulateMemberProperties(res);
				res.Add(new DesignerActionPropertyItem(ParentMemberPropertyName, "Parent Member", DataCategoryName));
				res.Add(new DesignerActionPropertyItem(ChildrenPathPropertyName, "Children Path", DataCategoryName));
			}
		}
	}
}
