/*
 * Pairs a typed style with a trigger extension for each of five editor types: ButtonContainer,
 * ButtonsControl, ButtonsPanel, CheckEditPropertyProvider and CheckEditBox. Each style only
 * overrides GetTargetType to name its type and adds no properties of its own. Each trigger
 * extension adds nothing to its base.
 */
using System;
using System.Windows.Controls;
using System.Windows.Controls.TypedStyles;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.TypedStyles;
namespace DevExpress.Xpf.Editors.TypedStyles {
	/// <summary>
	/// Each style derives from a more general style, here ContentPresenterStyle. Each trigger
	/// extension derives from that style's matching trigger extension.
	/// </summary>
	public class ButtonContainerStyle : ContentPresenterStyle {
		protected override Type GetTargetType() { return typeof(ButtonContainer); }
	}
	public class ButtonContainerTriggerExtension : ContentPresenterTriggerExtension { }
	public class ButtonsControlStyle : ItemsControlStyle {
		protected override Type GetTargetType() { return typeof(ButtonsControl); }
	}
	public class ButtonsControlTriggerExtension : ItemsControlTriggerExtension { }
	public class ButtonsPanelStyle : PanelStyle {
		protected override Type GetTargetType() { return typeof(ButtonsPanel); }
	}
	public class ButtonsPanelTriggerExtension : PanelTriggerExtension { }
	public class CheckEditPropertyProviderStyle : ActualPropertyProviderStyle {
		protected override Type GetTargetType() { return typeof(CheckEditPropertyProvider); }
	}
	public class CheckEditPropertyProviderTriggerExtension : ActualPropertyProviderTriggerExtension { }
	/// <summary>
	/// The fully qualified DevExpress.Xpf.Core.TypedStyles names select the ToggleStateButton style
	/// and trigger extension, because that namespace is not among the using directives.
	/// </summary>
	public class CheckEditBoxStyle : DevExpress.Xpf.Core.TypedStyles.ToggleStateButtonStyle {
		protected override Type GetTargetType() { return typeof(CheckEditBox); }
	}
	public class CheckEditBoxTriggerExtension : DevExpress.Xpf.Core.TypedStyles.ToggleStateButtonTriggerExtension { }
}
