/*
 * Exposes RangeBase's five numeric dependency properties, LargeChange, Maximum, Minimum,
 * SmallChange and Value, as plain double properties on a ControlTriggerExtension subclass. Each
 * getter asks the inherited GetValue<double> for its property, naming RangeBase as owner, and each
 * setter hands the value to the inherited SetValue; the class declares no fields. It has no
 * GetTargetType override and no _Source members taking a markup extension.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.TypedStyles;
namespace System.Windows.Controls.Primitives.TypedStyles { 
	public class RangeBaseTriggerExtension : System.Windows.Controls.TypedStyles.ControlTriggerExtension {
	#region Dependency Properties
			/// <summary>
			/// LargeChange and SmallChange are step sizes: with SmallChange 1 and Value 4, one
			/// small step up gives 5.
			/// </summary>
			[Category("Behavior"), Description("Gets or sets a value to be added to or subtracted from the \"System.Windows.Controls.Primitives.RangeBase.Value\"  of a \"System.Windows.Controls.Primitives.RangeBase\"  control.  ")]
			public double LargeChange { 
				// typeof(RangeBase) names the class that declares these dependency properties;
				// SliderTriggerExtension inherits these members unchanged.
				get { return GetValue<double>(RangeBase.LargeChangeProperty, typeof(RangeBase)); }
				set { SetValue(RangeBase.LargeChangeProperty, value); } 
			}
			[Category("Behavior"), Description("Gets or sets the highest possible \"System.Windows.Controls.Primitives.RangeBase.Value\"  of the range element.  ")]
			public double Maximum { 
				get { return GetValue<double>(RangeBase.MaximumProperty, typeof(RangeBase)); }
				set { SetValue(RangeBase.MaximumProperty, value); } 
			}
			[Category("Behavior"), Description("Gets or sets the \"System.Windows.Controls.Primitives.RangeBase.Minimum\"  possible \"System.Windows.Controls.Primitives.RangeBase.Value\"  of the range element.  ")]
			public double Minimum { 
				get { return GetValue<double>(RangeBase.MinimumProperty, typeof(RangeBase)); }
				set { SetValue(RangeBase.MinimumProperty, value); } 
			}
			[Category("Behavior"), Description("Gets or sets a \"System.Windows.Controls.Primitives.RangeBase.Value\"  to be added to or subtracted from the \"System.Windows.Controls.Primitives.RangeBase.Value\"  of a \"System.Windows.Controls.Primitives.RangeBase\"  control.  ")]
			public double SmallChange { 
				get { return GetValue<double>(RangeBase.SmallChangeProperty, typeof(RangeBase)); }
				set { SetValue(RangeBase.SmallChangeProperty, value); } 
			}
			/// <summary>
			/// On a live RangeBase, Value is coerced into Minimum..Maximum, so with Minimum 0 and
			/// Maximum 10 a Value of 12 reads back as 10; this setter passes the raw double on.
			/// </summary>
			[Category("Behavior"), Description("Gets or sets the current magnitude of the range control.  ")]
			public double Value { 
				get { return GetValue<double>(RangeBase.ValueProperty, typeof(RangeBase)); }
				set { SetValue(RangeBase.ValueProperty, value); } 
			}
		#endregion
	}
}
