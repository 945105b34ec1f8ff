/*
 * Holds the shared design-time behavior for diagram data binding controllers. The designer adds an
 * About verb and links a newly dropped controller to a DiagramControl found for it. It registers
 * one action list that the subclass supplies through CreateActionList. That list derives from the
 * nested DataBindingActionListBase and builds its smart-tag items through two virtual hooks.
 * PopulateActionsCollection fixes the outer order and calls PopulateMemberProperties for the
 * field-mapping items, so subclasses insert items by overriding either hook. The Run Template
 * Designer item calls back into RunDesigner, which opens the template editor for the controller's
 * TemplateDiagram.
 */
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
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
using System.Linq;
using DevExpress.Data.Access;
using System.ComponentModel.Design.Serialization;
using DevExpress.Utils;
using DevExpress.XtraDiagram.Utils;
using DevExpress.XtraDiagram.ViewInfo;
using DevExpress.XtraDiagram.Designer;
using System.Windows.Forms;
using DevExpress.DataAccess.Native.ObjectBinding;
namespace DevExpress.XtraDiagram.Design {
	public abstract class DiagramDataBindingControllerDesignerBase : DevExpress.Utils.Design.BaseComponentDesigner {
		protected abstract DesignerActionList CreateActionList();
		public DiagramDataBindingControllerDesignerBase() {
			Verbs.AddRange(new DesignerVerb[] {
				new DesignerVerb("About...", (sender, e) => DiagramControl.About())
			});
		}
		/// <summary>
		/// Returns at once while DebuggingState is set. Otherwise it opens a maximized window that
		/// is not shown in the taskbar, and passes the controller's TemplateDiagram, its site, an
		/// image-picker callback and its Diagram to the template designer.
		/// </summary>
		public void RunDesigner() {
			if(DebuggingState)
				return;
			DiagramDesignerForm designerForm = new DiagramDesignerForm() {
				ShowInTaskbar = false,
				WindowState = FormWindowState.Maximized,
				Icon = DiagramControlDesigner.LoadDefaultIcon(),
			};
			UAlgo.Default.DoEvent(
				10, 1, "Run Template Designer - " + Controller.GetType().Name);
			DiagramDesignerUtils.RunDesignTimeTemplateDesigner(Controller.TemplateDiagram, designerForm, Controller.Site, (e) => DiagramControlDesignerHelper.ShowImagePicker(Controller.Site, e), Controller.Diagram);
		}
		protected override bool AllowHookDebugMode {
			get {
				return true;
			}
		}
		/// <summary>
		/// Uses an as-cast, so this is null if the component is of another type; the members that
		/// use it assume a DiagramDataBindingControllerBase.
		/// </summary>
		protected DiagramDataBindingControllerBase Controller {
			get {
				return Component as DiagramDataBindingControllerBase;
			}
		}
		protected sealed override void OnInitializeNew(IDictionary defaultValues) {
			base.OnInitializeNew(defaultValues);
			UAlgo.Default.DoEventObject(
				10, 1, Component);
			// After base initialization, points the new controller at a DiagramControl looked up
			// from it; RunDesigner later passes this Diagram to the template designer.
			Controller.Diagram = DiagramDesignUtils.FindComponent<DiagramControl>(Controller);
		}
		protected sealed override void RegisterActionLists(DesignerActionListCollection list) {
			// Adds the subclass list before the base class registers its own lists.
			list.Add(CreateActionList());
			base.RegisterActionLists(list);
		}
		protected abstract class DataBindingActionListBase : DesignerActionList {
			protected const string DataCategoryName = "Data";
			static readonly string DataSourcePropertyName = ExpressionHelper.GetPropertyName<DiagramDataBindingControllerBase, IEnumerable>(x => x.DataSource);
			static readonly string KeyMemberPropertyName = ExpressionHelper.GetPropertyName<DiagramDataBindingControllerBase, string>(x => x.KeyMember);
			static readonly string ClearExistingItemsPropertyName = ExpressionHelper.GetPropertyName<DiagramDataBindingControllerBase, bool>(x => x.ClearExistingItems);
			/// <summary>
			/// When true, a data source wizard item is added between Run Template Designer and
			/// Choose Data Source.
			/// </summary>
			readonly bool supportsDataWizard;
			readonly DiagramDataBindingControllerDesignerBase designer;
			protected DiagramDataBindingControllerBase Controller {
				get {
					return designer.Controller;
				}
			}
			public DataBindingActionListBase(DiagramDataBindingControllerDesignerBase designer, bool supportsDataWizard)
				: base(designer.Component) {
				this.designer = designer;
				this.supportsDataWizard = supportsDataWizard;
			}
			[ RefreshProperties(RefreshProperties.All) ]
			public virtual void CreateDataSource() {
				// Does nothing when no IDesignerHost service is available.
				IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
				if(host != null)
					DataSourceWizard.Run(host, Component, false);
			}
			[AttributeProvider(typeof(IListSource))]
			public object DataSource {
				get { return Controller.DataSource; }
				set { EditorContextHelper.SetPropertyValue(Controller.Site, Controller, DataSourcePropertyName, value); }
			}
			[TypeConverter(typeof(DataBindingDesignerDataMemberConverter))]
			public object KeyMember {
				get { return Controller.KeyMember; }
				set { EditorContextHelper.SetPropertyValue(Controller.Site, Controller, KeyMemberPropertyName, value); }
			}
			public bool ClearExistingItems {
				get { return Controller.ClearExistingItems; }
				set { EditorContextHelper.SetPropertyValue(Controller.Site, Controller, ClearExistingItemsPropertyName, value); }
			}
			[ RefreshProperties(RefreshProperties.All) ]
			public virtual void RunTemplateDesigner() {
				designer.RunDesigner();
			}
			/// <summary>
			/// Builds a fresh collection on each call, in the order the populate hooks add items.
			/// The method is sealed, so subclasses change items only through those hooks.
			/// </summary>
			public sealed override DesignerActionItemCollection GetSortedActionItems() {
				DesignerActionItemCollection actionItems = new DesignerActionItemCollection();
				PopulateActionsCollection(actionItems);
				return actionItems;
			}
			/// <summary>
			/// Base order is Run Template Designer, the optional wizard, Choose Data Source, the
			/// member items, then Clear Existing Items. An override that calls base first therefore
			/// appends after Clear Existing Items.
			/// </summary>
			protected virtual void PopulateActionsCollection(DesignerActionItemCollection res) {
				res.Add(new DesignerActionMethodItem(this, "RunTemplateDesigner", "Run Template Designer"));
				if(supportsDataWizard)
					res.Add(new DataSourceWizardDesignerActionMethodItem(this, DataSourcePropertyName));
				res.Add(new DesignerActionPropertyItem(DataSourcePropertyName, "Choose Data Source", DataCategoryName));
				PopulateMemberProperties(res);
				res.Add(new DesignerActionPropertyItem(ClearExistingItemsPropertyName, "Clear Existing Items", DataCategoryName));
			}
			protected virtual void PopulateMemberProperties(DesignerActionItemCollection res) {
				res.Add(new DesignerActionPropertyItem(KeyMemberPropertyName, "Key Member", DataCategoryName));
			}
			/// <summary>
			/// Passes a selector that reads DataSource, so properties using this converter draw
			/// their member choices from the main data source.
			/// </summary>
			public class DataBindingDesignerDataMemberConverter : DataMemberConverterBase<DataBindingActionListBase> {
				protected DataBindingDesignerDataMemberConverter()
					: base(x => x.DataSource) {
				}
			}
		}
	}
}
