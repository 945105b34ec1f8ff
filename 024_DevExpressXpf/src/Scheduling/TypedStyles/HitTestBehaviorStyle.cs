/*
 * Exposes HitTestBehavior's single HitTestType property to typed styles and triggers. The style
 * offers it both as a nullable value and as a MarkupExtension source under the same property
 * identifier, while the trigger offers only the value. Neither class overrides GetTargetType here.
 */
using System.Windows.Markup;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Scheduling.TypedStyles {
	public class HitTestBehaviorStyle : TypedStyleBase {
		/// <summary>
		/// Nullable, so null can be set and returned.
		/// </summary>
		[DXTypedStyleDescription(typeof(HitTestBehavior), "HitTestType")]
		public SchedulerHitTestType? HitTestType { get { return GetValue<SchedulerHitTestType?>(HitTestBehavior.HitTestTypeProperty, typeof(HitTestBehavior)); } set { SetValue(HitTestBehavior.HitTestTypeProperty, value); } }
		[DXTypedStyleDescription(typeof(HitTestBehavior), "HitTestType")]
		public MarkupExtension HitTestType_Source { get { return GetSource_(HitTestBehavior.HitTestTypeProperty); } set { SetSource(HitTestBehavior.HitTestTypeProperty, value); } }
	}
	public class HitTestBehaviorTriggerExtension : TypedTriggerBaseExtension {
		[DXTypedStyleDescription(typeof(HitTestBehavior), "HitTestType")]
		public SchedulerHitTestType? HitTestType { get { return GetValue<SchedulerHitTestType?>(HitTestBehavior.HitTestTypeProperty, typeof(HitTestBehavior)); } set { SetValue(HitTestBehavior.HitTestTypeProperty, value); } }
	}
}
