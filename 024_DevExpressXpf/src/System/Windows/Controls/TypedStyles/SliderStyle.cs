/*
 * Adds Slider's own dependency properties to RangeBaseStyle and reports Slider from GetTargetType,
 * so MediaSliderStyle and the media slider styles built on it inherit them all. Every property
 * comes as a pair. The typed member reads through the inherited GetValue<T>, naming Slider as
 * owner, and writes through SetValue. The _Source member passes a MarkupExtension to SetSource and
 * reads it back with GetSource_ under the same dependency property. The class holds no fields of
 * its own. Category attributes sort the pairs into Behavior and Appearance groups; Orientation and
 * Orientation_Source carry none.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.TypedStyles;
namespace System.Windows.Controls.TypedStyles {
	public class SliderStyle : System.Windows.Controls.Primitives.TypedStyles.RangeBaseStyle {
		/// <summary>
		/// Chain of overrides: Slider here, MediaSlider in MediaSliderStyle, then
		/// BalanceMediaSlider or VolumeMediaSlider in the two leaf styles, each inheriting these
		/// members unchanged.
		/// </summary>
		protected override Type GetTargetType() {
			return typeof(Slider);
		}
		#region Dependency Properties
			/// <summary>
			/// Takes the AutoToolTipPlacement enum: None hides the value tooltip, while TopLeft and
			/// BottomRight place it on either side of the thumb along the slider's orientation.
			/// </summary>
			[Category("Behavior"), Description("Gets or sets whether a tooltip that contains the current value of the \"System.Windows.Controls.Slider\"  displays when the \"System.Windows.Controls.Primitives.Track.Thumb\"  is pressed. If a tooltip is displayed, this property also specifies the placement of the tooltip. ")]
			public System.Windows.Controls.Primitives.AutoToolTipPlacement AutoToolTipPlacement { 
				get { return GetValue<System.Windows.Controls.Primitives.AutoToolTipPlacement>(Slider.AutoToolTipPlacementProperty, typeof(Slider)); }
				set { SetValue(Slider.AutoToolTipPlacementProperty, value); } 
			}
			/// <summary>
			/// A MarkupExtension such as a Binding goes to SetSource under
			/// Slider.AutoToolTipPlacementProperty, the same key the typed member above uses.
			/// </summary>
			[Category("Behavior"), Description("Gets or sets whether a tooltip that contains the current value of the \"System.Windows.Controls.Slider\"  displays when the \"System.Windows.Controls.Primitives.Track.Thumb\"  is pressed. If a tooltip is displayed, this property also specifies the placement of the tooltip. ")]
			public System.Windows.Markup.MarkupExtension AutoToolTipPlacement_Source {
				get { return GetSource_(Slider.AutoToolTipPlacementProperty); }
				set { SetSource(Slider.AutoToolTipPlacementProperty, value); }
			}
			/// <summary>
			/// Worked case: with precision 2, a Value of 3.14159 shows as 3.14 in the tooltip; it
			/// has no visible effect while AutoToolTipPlacement is None.
			/// </summary>
			[Category("Appearance"), Description("Gets or sets the number of digits that are displayed to the right side of the decimal point for the \"System.Windows.Controls.Primitives.RangeBase.Value\"  of the \"System.Windows.Controls.Slider\"  in a tooltip. ")]
			public int AutoToolTipPrecision { 
				get { return GetValue<int>(Slider.AutoToolTipPrecisionProperty, typeof(Slider)); }
				set { SetValue(Slider.AutoToolTipPrecisionProperty, value); } 
			}
			/// <summary>
			/// Reads back through GetSource_, not GetValue&lt;int&gt;, so it returns the markup
			/// extension rather than a number.
			/// </summary>
			[Category("Appearance"), Description("Gets or sets the number of digits that are displayed to the right side of the decimal point for the \"System.Windows.Controls.Primitives.RangeBase.Value\"  of the \"System.Windows.Controls.Slider\"  in a tooltip. ")]
			public System.Windows.Markup.MarkupExtension AutoToolTipPrecision_Source {
				get { return GetSource_(Slider.AutoToolTipPrecisionProperty); }
				set { SetSource(Slider.AutoToolTipPrecisionProperty, value); }
			}
			/// <summary>
			/// Example: Delay 500 with Interval 33 gives a half-second pause after a repeat button
			/// is pressed, then a step roughly every 33 ms.
			/// </summary>
			[Category("Behavior"), Description("Gets or sets the amount of time in milliseconds that a \"System.Windows.Controls.Primitives.RepeatButton\"  waits, while it is pressed, before a command to move the \"System.Windows.Controls.Primitives.Thumb\"  executes, such as a \"System.Windows.Controls.Slider.DecreaseLarge\"  command. ")]
			public int Delay { 
				get { return GetValue<int>(Slider.DelayProperty, typeof(Slider)); }
				set { SetValue(Slider.DelayProperty, value); } 
			}
			/// <summary>
			/// Same Slider.DelayProperty key as Delay, but the value comes from a markup extension
			/// through SetSource.
			/// </summary>
			[Category("Behavior"), Description("Gets or sets the amount of time in milliseconds that a \"System.Windows.Controls.Primitives.RepeatButton\"  waits, while it is pressed, before a command to move the \"System.Windows.Controls.Primitives.Thumb\"  executes, such as a \"System.Windows.Controls.Slider.DecreaseLarge\"  command. ")]
			public System.Windows.Markup.MarkupExtension Delay_Source {
				get { return GetSource_(Slider.DelayProperty); }
				set { SetSource(Slider.DelayProperty, value); }
			}
			/// <summary>
			/// Interval sets the repeat rate once Delay has elapsed, so the two are usually set
			/// together.
			/// </summary>
			[Category("Behavior"), Description("Gets or sets the amount of time in milliseconds between increase or decrease commands when a user clicks the \"System.Windows.Controls.Primitives.RepeatButton\"  of a \"System.Windows.Controls.Slider\" . ")]
			public int Interval { 
				get { return GetValue<int>(Slider.IntervalProperty, typeof(Slider)); }
				set { SetValue(Slider.IntervalProperty, value); } 
			}
			/// <summary>
			/// Bindable twin of Interval, stored under Slider.IntervalProperty.
			/// </summary>
			[Category("Behavior"), Description("Gets or sets the amount of time in milliseconds between increase or decrease commands when a user clicks the \"System.Windows.Controls.Primitives.RepeatButton\"  of a \"System.Windows.Controls.Slider\" . ")]
			public System.Windows.Markup.MarkupExtension Interval_Source {
				get { return GetSource_(Slider.IntervalProperty); }
				set { SetSource(Slider.IntervalProperty, value); }
			}
			/// <summary>
			/// When true, values grow right to left on a horizontal slider and top to bottom on a
			/// vertical one, reversing the default directions.
			/// </summary>
			[Category("Appearance"), Description("Gets or sets the direction of increasing value. ")]
			public bool IsDirectionReversed { 
				get { return GetValue<bool>(Slider.IsDirectionReversedProperty, typeof(Slider)); }
				set { SetValue(Slider.IsDirectionReversedProperty, value); } 
			}
			[Category("Appearance"), Description("Gets or sets the direction of increasing value. ")]
			public System.Windows.Markup.MarkupExtension IsDirectionReversed_Source {
				get { return GetSource_(Slider.IsDirectionReversedProperty); }
				set { SetSource(Slider.IsDirectionReversedProperty, value); }
			}
			/// <summary>
			/// With false, a track click moves the thumb toward the click by the slider's
			/// LargeChange instead of jumping straight to it.
			/// </summary>
			[Category("Behavior"), Description("Gets or sets a value that indicates whether the \"System.Windows.Controls.Primitives.Track.Thumb\"  of a \"System.Windows.Controls.Slider\"  moves immediately to the location of the mouse click that occurs while the mouse pointer pauses on the \"System.Windows.Controls.Slider\"  track.  ")]
			public bool IsMoveToPointEnabled { 
				get { return GetValue<bool>(Slider.IsMoveToPointEnabledProperty, typeof(Slider)); }
				set { SetValue(Slider.IsMoveToPointEnabledProperty, value); } 
			}
			[Category("Behavior"), Description("Gets or sets a value that indicates whether the \"System.Windows.Controls.Primitives.Track.Thumb\"  of a \"System.Windows.Controls.Slider\"  moves immediately to the location of the mouse click that occurs while the mouse pointer pauses on the \"System.Windows.Controls.Slider\"  track.  ")]
			public System.Windows.Markup.MarkupExtension IsMoveToPointEnabled_Source {
				get { return GetSource_(Slider.IsMoveToPointEnabledProperty); }
				set { SetSource(Slider.IsMoveToPointEnabledProperty, value); }
			}
			/// <summary>
			/// Gates whether SelectionStart and SelectionEnd are drawn; with it false those two
			/// values are still held but not shown.
			/// </summary>
			[Category("Appearance"), Description("Gets or sets a value that indicates whether the \"System.Windows.Controls.Slider\"  displays a selection range along the \"System.Windows.Controls.Slider\" .  ")]
			public bool IsSelectionRangeEnabled { 
				get { return GetValue<bool>(Slider.IsSelectionRangeEnabledProperty, typeof(Slider)); }
				set { SetValue(Slider.IsSelectionRangeEnabledProperty, value); } 
			}
			[Category("Appearance"), Description("Gets or sets a value that indicates whether the \"System.Windows.Controls.Slider\"  displays a selection range along the \"System.Windows.Controls.Slider\" .  ")]
			public System.Windows.Markup.MarkupExtension IsSelectionRangeEnabled_Source {
				get { return GetSource_(Slider.IsSelectionRangeEnabledProperty); }
				set { SetSource(Slider.IsSelectionRangeEnabledProperty, value); }
			}
			/// <summary>
			/// Snapping uses the Ticks entries when there are any, otherwise multiples of
			/// TickFrequency; with Minimum 0 and frequency 5, a drag to 12 lands on 10.
			/// </summary>
			[Category("Behavior"), Description("Gets or sets a value that indicates whether the \"System.Windows.Controls.Slider\"  automatically moves the \"System.Windows.Controls.Primitives.Track.Thumb\"  to the closest tick mark.  ")]
			public bool IsSnapToTickEnabled { 
				get { return GetValue<bool>(Slider.IsSnapToTickEnabledProperty, typeof(Slider)); }
				set { SetValue(Slider.IsSnapToTickEnabledProperty, value); } 
			}
			[Category("Behavior"), Description("Gets or sets a value that indicates whether the \"System.Windows.Controls.Slider\"  automatically moves the \"System.Windows.Controls.Primitives.Track.Thumb\"  to the closest tick mark.  ")]
			public System.Windows.Markup.MarkupExtension IsSnapToTickEnabled_Source {
				get { return GetSource_(Slider.IsSnapToTickEnabledProperty); }
				set { SetSource(Slider.IsSnapToTickEnabledProperty, value); }
			}
			/// <summary>
			/// Horizontal or Vertical; unlike its neighbours this pair has no Category attribute.
			/// </summary>
			[Description("Gets or sets the orientation of a \"System.Windows.Controls.Slider\" .  ")]
			public Orientation Orientation { 
				get { return GetValue<Orientation>(Slider.OrientationProperty, typeof(Slider)); }
				set { SetValue(Slider.OrientationProperty, value); } 
			}
			[Description("Gets or sets the orientation of a \"System.Windows.Controls.Slider\" .  ")]
			public System.Windows.Markup.MarkupExtension Orientation_Source {
				get { return GetSource_(Slider.OrientationProperty); }
				set { SetSource(Slider.OrientationProperty, value); }
			}
			/// <summary>
			/// Example: SelectionStart 2 and SelectionEnd 5 on a 0–10 slider highlight the 2–5
			/// stretch of the track, provided IsSelectionRangeEnabled is true.
			/// </summary>
			[Category("Appearance"), Description("Gets or sets the largest value of a specified selection for a \"System.Windows.Controls.Slider\" .  ")]
			public double SelectionEnd { 
				get { return GetValue<double>(Slider.SelectionEndProperty, typeof(Slider)); }
				set { SetValue(Slider.SelectionEndProperty, value); } 
			}
			[Category("Appearance"), Description("Gets or sets the largest value of a specified selection for a \"System.Windows.Controls.Slider\" .  ")]
			public System.Windows.Markup.MarkupExtension SelectionEnd_Source {
				get { return GetSource_(Slider.SelectionEndProperty); }
				set { SetSource(Slider.SelectionEndProperty, value); }
			}
			/// <summary>
			/// On a live Slider, SelectionStart is kept within Minimum..Maximum and SelectionEnd no
			/// lower than SelectionStart; these setters pass the raw double through.
			/// </summary>
			[Category("Appearance"), Description("Gets or sets the smallest value of a specified selection for a \"System.Windows.Controls.Slider\" .  ")]
			public double SelectionStart { 
				get { return GetValue<double>(Slider.SelectionStartProperty, typeof(Slider)); }
				set { SetValue(Slider.SelectionStartProperty, value); } 
			}
			[Category("Appearance"), Description("Gets or sets the smallest value of a specified selection for a \"System.Windows.Controls.Slider\" .  ")]
			public System.Windows.Markup.MarkupExtension SelectionStart_Source {
				get { return GetSource_(Slider.SelectionStartProperty); }
				set { SetSource(Slider.SelectionStartProperty, value); }
			}
			/// <summary>
			/// Worked case: Minimum 0, Maximum 10 and TickFrequency 2 give tick marks at 0, 2, 4,
			/// 6, 8 and 10 when Ticks is empty.
			/// </summary>
			[Category("Appearance"), Description("Gets or sets the interval between tick marks.  ")]
			public double TickFrequency { 
				get { return GetValue<double>(Slider.TickFrequencyProperty, typeof(Slider)); }
				set { SetValue(Slider.TickFrequencyProperty, value); } 
			}
			[Category("Appearance"), Description("Gets or sets the interval between tick marks.  ")]
			public System.Windows.Markup.MarkupExtension TickFrequency_Source {
				get { return GetSource_(Slider.TickFrequencyProperty); }
				set { SetSource(Slider.TickFrequencyProperty, value); }
			}
			/// <summary>
			/// Takes None, TopLeft, BottomRight or Both; no tick marks are drawn under None,
			/// whatever TickFrequency or Ticks hold.
			/// </summary>
			[Category("Appearance"), Description("Gets or sets the position of tick marks with respect to the \"System.Windows.Controls.Primitives.Track\"  of the \"System.Windows.Controls.Slider\" .  ")]
			public System.Windows.Controls.Primitives.TickPlacement TickPlacement { 
				get { return GetValue<System.Windows.Controls.Primitives.TickPlacement>(Slider.TickPlacementProperty, typeof(Slider)); }
				set { SetValue(Slider.TickPlacementProperty, value); } 
			}
			[Category("Appearance"), Description("Gets or sets the position of tick marks with respect to the \"System.Windows.Controls.Primitives.Track\"  of the \"System.Windows.Controls.Slider\" .  ")]
			public System.Windows.Markup.MarkupExtension TickPlacement_Source {
				get { return GetSource_(Slider.TickPlacementProperty); }
				set { SetSource(Slider.TickPlacementProperty, value); }
			}
			/// <summary>
			/// Explicit positions such as 0, 3 and 7 take precedence over the evenly spaced
			/// TickFrequency marks.
			/// </summary>
			[Category("Appearance"), Description("Gets or sets the positions of the tick marks to display for a \"System.Windows.Controls.Slider\" . ")]
			public System.Windows.Media.DoubleCollection Ticks { 
				get { return GetValue<System.Windows.Media.DoubleCollection>(Slider.TicksProperty, typeof(Slider)); }
				set { SetValue(Slider.TicksProperty, value); } 
			}
			/// <summary>
			/// Lets the collection come from a resource or binding expression instead of an inline
			/// list, stored under Slider.TicksProperty through SetSource.
			/// </summary>
			[Category("Appearance"), Description("Gets or sets the positions of the tick marks to display for a \"System.Windows.Controls.Slider\" . ")]
			public System.Windows.Markup.MarkupExtension Ticks_Source {
				get { return GetSource_(Slider.TicksProperty); }
				set { SetSource(Slider.TicksProperty, value); }
			}
		#endregion
	} 
}
