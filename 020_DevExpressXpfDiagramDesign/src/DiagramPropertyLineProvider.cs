/*
 * Builds the smart tag property lines shown for DiagramControl, and for derived control types
 * through the protected constructor. Each line is stored as a factory in a list. The list holds an
 * optional Run Designer action, then behavior actions when the 2010 markup service is absent, then
 * grouped behavior and view options. Two nested command providers do the work behind the action
 * lines. One opens the runtime designer with an image picker wired in. The other adds a data
 * binding behavior to the selected item and then reopens the smart tag.
 */
using System;
using DevExpress.Design.SmartTags;
using DevExpress.Internal;
using DevExpress.Utils;
using DevExpress.Utils.About;
using System.ComponentModel;
using System.Linq;
using DevExpress.Xpf.Core.Design;
using Microsoft.Windows.Design.Services;
using System.Windows;
using Microsoft.Windows.Design.Model;
using DevExpress.Mvvm.UI.Native.ViewGenerator.Model;
using DevExpress.Xpf.Diagram.Native;
using System.Windows.Controls;
using DevExpress.Design.Surface;
using Microsoft.Windows.Design.Extensibility;
using DevExpress.Diagram.Core;
using DevExpress.Xpf.Core.Design.Services;
using DevExpress.Data.Svg;

namespace DevExpress.Xpf.Diagram.Design {
	class DiagramPropertyLineProvider : PropertyLinesProviderBase {
		public DiagramPropertyLineProvider()
			: base(typeof(DiagramControl), PropertyTarget.Root) {
		}
		protected DiagramPropertyLineProvider(Type diagramControlType)
			: base(diagramControlType, PropertyTarget.Root) {
		}
		protected override SmartTagLineViewModelFactoryList GetPropertiesImpl(FrameworkElementSmartTagPropertiesViewModel viewModel) {
			SmartTagLineViewModelFactoryList lines = new SmartTagLineViewModelFactoryList();
			// The Run Designer line is offered only when the host reports a version newer than
			// VS2010.
			if(FrameworkElementSmartTagAdorner.VSVersion > VSVersion.VS2010) {
				lines.Add(() => ActionPropertyLineViewModel.CreateLine(new DiagramDesignerActionLineProvider(viewModel)), PropertyTarget.Root);
			}
			// The service is requested as IMarkupAccessService and cast to the 2010 interface.
			// When the cast gives null, the two add-behavior actions are placed between two
			// separators.
			var markupAccess = viewModel.RuntimeSelectedItem.Context.Services.GetService(typeof(IMarkupAccessService)) as IMarkupAccessService2010;
			if(markupAccess == null) {
				lines.Add(() => new SeparatorLineViewModel(viewModel));
				lines.Add(() => ActionPropertyLineViewModel.CreateLine(new AddBehaviorActionLineProvider<DiagramOrgChartBehavior>(viewModel)));
				lines.Add(() => ActionPropertyLineViewModel.CreateLine(new AddBehaviorActionLineProvider<DiagramDataBindingBehavior>(viewModel)));
				lines.Add(() => new SeparatorLineViewModel(viewModel));
			}
			lines.Add(() => new SeparatorLineViewModel(viewModel) { Text = "Behavior Options" });
			lines.Add(() => new BooleanPropertyLineViewModel(viewModel, DiagramControl.SnapToGridProperty.Name));
			lines.Add(() => new BooleanPropertyLineViewModel(viewModel, DiagramControl.SnapToItemsProperty.Name));
			lines.Add(() => new SeparatorLineViewModel(viewModel) { Text = "View Options" });
			lines.Add(() => new BooleanPropertyLineViewModel(viewModel, DiagramControl.ShowGridProperty.Name));
			lines.Add(() => new BooleanPropertyLineViewModel(viewModel, DiagramControl.ShowRulersProperty.Name));
			lines.Add(() => new BooleanPropertyLineViewModel(viewModel, DiagramControl.ShowPageBreaksProperty.Name));
			lines.Add(() => new EnumPropertyLineViewModel(viewModel, DiagramControl.CanvasSizeModeProperty.Name, typeof(CanvasSizeMode)));
			// The theme choices are the ids of the registered themes, and the line is read-only.
			// The Theme property is also hidden from the property grid by RegisterMetadata.
			lines.Add(() => new ObjectPropertyLineViewModel(viewModel, DiagramControl.ThemeProperty.Name) {
				ItemsSource = ThemeRegistrator.Themes.Select(x => x.Id),
				IsReadOnly = true
			});
			return lines;
		}
		/// <summary>
		/// Command behind Run Designer. It builds a new DiagramDesignerControl and passes it to the
		/// designer utility, together with the active window, the smart tag theme and a callback
		/// that shows the image picker.
		/// </summary>
		class DiagramDesignerActionLineProvider: CommandActionLineProvider {
			public DiagramDesignerActionLineProvider(IPropertyLineContext context) : base(context) { }
			protected override string GetCommandText() {
				return "Run Designer";
			}
			protected override void OnCommandExecute(object param) {
				DiagramDesignerControl designControl = new DiagramDesignerControl();
				// The image URIs are collected once per command, before the designer opens. The
				// same array is reused each time the callback shows the picker.
				var imagesUri = DiagramImagePickerHelper.GetImagesUri(Context.ModelItem.Context);
				UAlgo.Default.DoEvent(0xA, 0x3, "Run Designer");
				DiagramDesignerUtils.RunDesignTimeDesigner(Context.ModelItem, designControl, DesignDialogHelper.GetActiveWindow(), SmartTagDesignService.DXTheme, x => DiagramImagePickerHelper.ShowImagePicker(x, imagesUri));
			}
		}
		/// <summary>
		/// Command that attaches behavior T to the selected item. T must derive from
		/// DiagramDataBindingBehaviorBase, and the command text is T's type name.
		/// </summary>
		class AddBehaviorActionLineProvider<T> : CommandActionLineProvider where T: DiagramDataBindingBehaviorBase {
			readonly DXServiceInfo BehaviorInfo;
			public AddBehaviorActionLineProvider(IPropertyLineContext context) : base(context) {
				BehaviorInfo = new DXServiceInfo(DXTypeInfo.FromType(typeof(T)));
			}
			protected override string GetCommandText() {
				return typeof(T).Name;
			}
			protected override void OnCommandExecute(object param) {
				var modelItem = Context.ModelItem;
				// switchTab starts true when no behavior exists, and otherwise records whether the
				// existing behavior is already T. When none exists or it has another type,
				// AddBehavior runs and its result replaces switchTab. Example: if an existing
				// DiagramDataBindingBehavior is found while T is DiagramOrgChartBehavior,
				// switchTab is false at first and then takes AddBehavior's result.
				var curBehavior = modelItem.GetUniqueBehavior(BehaviorInfo);
				bool switchTab = curBehavior.Return(x => x.ItemType == typeof(T), () => true);
				if(curBehavior == null || (curBehavior.ItemType != typeof(T)))
					switchTab = modelItem.AddBehavior(BehaviorInfo);
				UAlgo.Default.DoEvent(0xA, 0x3, "Add - " + typeof(T).Name);
				UpdateSmarttag(switchTab);
			}
			/// <summary>
			/// Reopens the smart tag, switching to the Events tab first when switchTab is true.
			/// Returns early when the item cannot be converted to an XPF model item.
			/// </summary>
			void UpdateSmarttag(bool switchTab) {
				var modelItem = XpfModelItem.ToModelItem(Context.ModelItem);
				if(modelItem == null)
					return;
				var service = modelItem.Context.Services.GetService<SmartTagDesignService>();
				if(switchTab)
					service.Do(x => x.SelectedTab = SmartTagSelectedTab.Events);
				service.IsSmartTagButtonPressed = true;
			}
		}
	}
}
