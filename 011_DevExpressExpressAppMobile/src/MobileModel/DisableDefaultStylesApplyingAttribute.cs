/*
 * A marker attribute for classes, with no members or data.
 */
using System;

namespace DevExpress.ExpressApp.Mobile.MobileModel {
	[AttributeUsage(AttributeTargets.Class)]
	public class DisableDefaultStylesApplyingAttribute : Attribute {
	}
}
