/*
 * Gives SchedulerControlBase a typed style that only names its target type; neither class adds
 * properties beyond ControlStyle and ControlTriggerExtension.
 */
using System;
using System.Windows.Markup;
using DevExpress.Xpf.TypedStyles;
using System.Windows.Controls;
using System.Windows.Controls.TypedStyles;

namespace DevExpress.Xpf.Scheduling.TypedStyles {
	public class SchedulerControlBaseStyle : ControlStyle {
		protected override Type GetTargetType() { return typeof(SchedulerControlBase); }
	}
	public class SchedulerControlBaseTriggerExtension : ControlTriggerExtension {
	}
}
