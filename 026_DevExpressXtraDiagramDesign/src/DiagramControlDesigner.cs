/*
 * Provides the Visual Studio design-time support for DiagramControl: a designer that opens a full
 * diagram editor form, and a smart-tag action list. The designer registers the action list, adds
 * the diagram's page to its associated components and seeds the stencil selection on a newly
 * dropped control. The action list forwards its commands to the designer or to design utilities,
 * and exposes selected option values as smart-tag properties. It can also replace any data-binding
 * controller already attached to the diagram inside one designer transaction. The image-picker
 * helper is supplied to the editor as the callback for opening images.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Diagram.Core.Localization;
using DevExpress.Diagram.Core;
using DevExpress.Internal;
using DevExpress.Utils;
using DevExpress.Utils.About;
using DevExpress.Utils.Design;
using DevExpress.XtraDiagram.Designer;
using DevExpress.XtraDiagram.Design.Properties;
using DevExpress.XtraDiagram.Options;
using DevExpress.XtraDiagram.Utils;

namespace DevExpress.XtraDiagram.Design {
	static class DiagramControlDesignerHelper {
		/// <summary>
		/// Shows a modal image picker and passes its value back through the event args. Cancel is
		/// set only when no image source ends up assigned, so closing the dialog without OK cancels
		/// unless the args already carried a source.
		/// </summary>
		public static void ShowImagePicker(IServiceProvider serviceProvider, DiagramShowingOpenImageDialogEventArgs e) {
			using(var form = new DXImagePickerForm(true, false, null)) {
				ResourcePickerUIWrapper pickerUIWrapper = new ResourcePickerUIWrapper(null, typeof(Image), serviceProvider);
				form.InitServices(serviceProvider, pickerUIWrapper);
				if(form.ShowDialog() == DialogResult.OK)
					e.ImageSourceToOpen = form.EditValue;
				e.Cancel = e.ImageSourceToOpen == null;
			}
		}
	}

	public class DiagramControlDesigner : BaseControlDesigner {
		internal static Icon LoadDefaultIcon() {
			return ResourceImageHelper.CreateIconFromResources("DevExpress.Diagram.Core.Images.DX.ico", typeof(IDiagramControl).Assembly);
		}
		protected override bool AllowHookDebugMode {
			get {
				return true;
			}
		}
		protected override void RegisterActionLists(DesignerActionListCollection list) {
			list.Add(new DiagramControlActionList(this));
			base.RegisterActionLists(list);
		}
		public void RunDesigner() {
			// Does nothing while the designer is in its debugging state, so the editor form is
			// never opened then.
			if(this.DebuggingState == true) return;
			var designer = new DiagramDesignerForm {
				ShowInTaskbar = false,
				WindowState = FormWindowState.Maximized,
				Icon = LoadDefaultIcon()
			};
			// The lambda lets the editor open images through the image picker, using the diagram's
			// own site as the service provider.
			DiagramDesignerUtils.RunDesignTimeDesigner(Diagram, designer, Diagram.Site, (e) => { DiagramControlDesignerHelper.ShowImagePicker(Diagram.Site, e); }, null);
		}
		public override ICollection AssociatedComponents {
			get {
				// The base collection may be null, so it is copied only when present before the
				// page is appended.
				ICollection items = base.AssociatedComponents;
				ArrayList list = new ArrayList();
				if(items != null)
					list.AddRange(items);
				// The diagram's page is reported as part of the control, so designer operations on
				// associated components, such as copy, include it.
				list.Add(Diagram.Page);
				return list;
			}
		}
		public DiagramControl Diagram { get { return (DiagramControl)Component; } }
		public override void InitializeNewComponent(IDictionary defaultValues) {
			// InitializeNewComponent runs for a control newly created from the toolbox, not for
			// one loaded from existing code, so only new controls get these two default stencils.
			base.InitializeNewComponent(defaultValues);
			Diagram.SelectedStencils = new StencilCollection() {
				"BasicShapes",
				"BasicFlowchartShapes"
			};
		}
		public override void Initialize(IComponent component) {
			base.Initialize(component);
		}
		protected override void Dispose( bool disposing ) { 
			base.Dispose(disposing);
		}
	}


	public class DiagramControlActionList : DesignerActionList {
		public DiagramControlActionList(DiagramControlDesigner designer)
			: base(designer.Diagram) {
			// Kept so RunDesigner can reach the designer's editor form.
			this.designer = designer;
		}
		public override DesignerActionItemCollection GetSortedActionItems() {
			// Property items are looked up by name on this action list, so each name constant must
			// match one of the public properties below; method items likewise name public methods
			// of this class.
			return new DesignerActionItemCollection {
				new DesignerActionMethodItem(this, "RunDesigner", Resources.RunDesignerAction, true),
				new DesignerActionMethodItem(this, "CreateRibbon", DiagramControlLocalizer.Active.GetLocalizedString(DiagramControlStringId.RibbonActionDisplayName), "Commands"),
				new DesignerActionMethodItem(this, "CreateDocking", DiagramControlLocalizer.Active.GetLocalizedString(DiagramControlStringId.DockingActionDisplayName), "Commands"),
				new DesignerActionMethodItem(this, AddOrgChartControllerMethodName, "Add OrgChartController"),
				new DesignerActionMethodItem(this, AddDataBindingControllerMethodName, "Add DataBindingController"),
				new DesignerActionHeaderItem("Options Behavior", OptionsBehaviorCategoryName),
				new DesignerActionPropertyItem(SnapToGridName, "Snap to Grid", OptionsBehaviorCategoryName),
				new DesignerActionPropertyItem(SnapToItemsName, "Snap to Items", OptionsBehaviorCategoryName),
				new DesignerActionHeaderItem("Options View", OptionsViewCategoryName),
				new DesignerActionPropertyItem(ShowGridName, "Show Grid", OptionsViewCategoryName),
				new DesignerActionPropertyItem(ShowRulersName, "Show Rulers", OptionsViewCategoryName),
				new DesignerActionPropertyItem(ShowPageBreaksName, "Show Page Breaks", OptionsViewCategoryName),
				new DesignerActionPropertyItem(CanvasSizeModeName, "Canvas Size Mode", OptionsViewCategoryName),
				new DesignerActionPropertyItem(ThemeName, "Theme", OptionsViewCategoryName),
			};
		}
		public void RunDesigner() {
			designer.RunDesigner();
			UAlgo.Default.DoEvent(10, 1, "Run Designer");
		}
		public void AddOrgChartController () {
			AddDataBindingControllerCore<DiagramOrgChartController>();
		}
		public void AddDataBindingController() {
			AddDataBindingControllerCore<DiagramDataBindingController>();
		}
		void AddDataBindingControllerCore<T>() where T : DiagramDataBindingControllerBase {
			// Collects every data-binding controller in the same container whose Diagram is this
			// control; when the array is empty no confirmation is asked.
			var existingControllers = Diagram.Site.Container.Components.OfType<DiagramDataBindingControllerBase>().Where(x => x.Diagram == Diagram).ToArray();
			// Returns without changes if the user answers No to replacing the existing controller.
			if(existingControllers.Any() && !RequestReplaceConfirmation(typeof(T).Name))
				return;
			IDesignerHost designer = (IDesignerHost)Diagram.Site.GetService(typeof(IDesignerHost));
			// Removing the old controllers and creating the new one share one transaction so they
			// form a single designer action.
			DesignerTransaction transaction = designer.CreateTransaction("Add " + typeof(T).Name);
			try {
				// Each existing controller is destroyed, so if two were bound to this diagram both
				// are removed before the new one is added.
				foreach(var controller in existingControllers)
					designer.DestroyComponent(controller);
				var newController = (T)designer.CreateComponent(typeof(T));
				newController.Diagram = Diagram;
				ISelectionService selectionService = (ISelectionService)Diagram.Site.GetService(typeof(ISelectionService));
				selectionService.Do(x => x.SetSelectedComponents(newController.YieldToArray()));
				// Commit comes before the smart panel is shown; if anything above throws, the
				// finally block disposes the uncommitted transaction, which cancels it.
				transaction.Commit();
				EditorContextHelperEx.ShowSmartPanel(newController);
			}
			finally {
				((IDisposable)transaction).Dispose();
			}
			UAlgo.Default.DoEvent(10, 1, "Add - " + typeof(T).Name);
		}
		bool RequestReplaceConfirmation(string controllerTypeName) {
			// Builds the Yes/No prompt text with the new controller's type name.
			var message = "Another DataBindingControllerBase descendant already uses this DiagramControl instance. Assign DiagramControl to " + controllerTypeName + "? A previous controller object will be removed.";
			return MessageBox.Show(Diagram.FindForm(), message, "DiagramControl", MessageBoxButtons.YesNo) == DialogResult.Yes;
		}
		#region Properties
		/// <summary>
		/// Getters read the options directly, while setters go through the site-aware helper with
		/// the property name instead of assigning to the options object.
		/// </summary>
		public bool SnapToGrid { get { return Diagram.OptionsBehavior.SnapToGrid; } set { EditorContextHelper.SetPropertyValue(Component.Site, Diagram.OptionsBehavior, SnapToGridName, value); } }
		public bool SnapToItems { get { return Diagram.OptionsBehavior.SnapToItems; } set { EditorContextHelper.SetPropertyValue(Component.Site, Diagram.OptionsBehavior, SnapToItemsName, value); } }
		public bool ShowGrid { get { return Diagram.OptionsView.ShowGrid; } set { EditorContextHelper.SetPropertyValue(Component.Site, Diagram.OptionsView, ShowGridName, value); } }
		public bool ShowRulers { get { return Diagram.OptionsView.ShowRulers; } set { EditorContextHelper.SetPropertyValue(Component.Site, Diagram.OptionsView, ShowRulersName, value); } }
		public bool ShowPageBreaks { get { return Diagram.OptionsView.ShowPageBreaks; } set { EditorContextHelper.SetPropertyValue(Component.Site, Diagram.OptionsView, ShowPageBreaksName, value); } }
		public DiagramTheme Theme { get { return Diagram.OptionsView.Theme; } set { EditorContextHelper.SetPropertyValue(Component.Site, Diagram.OptionsView, ThemeName, value); } }
		public CanvasSizeMode CanvasSizeMode { get { return Diagram.OptionsView.CanvasSizeMode; } set { EditorContextHelper.SetPropertyValue(Component.Site, Diagram.OptionsView, CanvasSizeModeName, value); } }
		#endregion Properties
		public void CreateRibbon() {
			DiagramDesignUtils.CreateRibbon(Diagram, true);
		}
		public void CreateDocking() {
			DiagramDesignUtils.CreateDocking(Diagram, true);
		}
		/// <summary>
		/// Unlike the designer's cast, this returns null when the component is not a
		/// DiagramControl.
		/// </summary>
		public DiagramControl Diagram { get { return this.Component as DiagramControl; } }
		DiagramControlDesigner designer;
		/// <summary>
		/// Names are taken from lambdas over the options classes so they follow those properties;
		/// they also have to equal the action list's property names above.
		/// </summary>
		static readonly string SnapToGridName = ExpressionHelper.GetPropertyName((DiagramOptionsBehavior x) => x.SnapToGrid);
		static readonly string SnapToItemsName = ExpressionHelper.GetPropertyName((DiagramOptionsBehavior x) => x.SnapToItems);
		static readonly string ThemeName = ExpressionHelper.GetPropertyName((DiagramOptionsView x) => x.Theme);
		static readonly string CanvasSizeModeName = ExpressionHelper.GetPropertyName((DiagramOptionsView x) => x.CanvasSizeMode);
		static readonly string ShowGridName = ExpressionHelper.GetPropertyName((DiagramOptionsView x) => x.ShowGrid);
		static readonly string ShowRulersName = ExpressionHelper.GetPropertyName((DiagramOptionsView x) => x.ShowRulers);
		static readonly string ShowPageBreaksName = ExpressionHelper.GetPropertyName((DiagramOptionsView x) => x.ShowPageBreaks);
		private const string OptionsBehaviorCategoryName = "OptionsBehavior";
		private const string OptionsViewCategoryName = "OptionsView";
		/// <summary>
		/// A typed receiver for the lambdas below; those lambdas are handed to GetMethodName rather
		/// than invoked here, so this null field is only used to name the methods.
		/// </summary>
		static DiagramControlActionList ListForExpressions = null;
		public static readonly string AddOrgChartControllerMethodName = ExpressionHelper.GetMethodName(() => ListForExpressions.AddOrgChartController());
		public static readonly string AddDataBindingControllerMethodName = ExpressionHelper.GetMethodName(() => ListForExpressions.AddDataBindingController());
	}
}
