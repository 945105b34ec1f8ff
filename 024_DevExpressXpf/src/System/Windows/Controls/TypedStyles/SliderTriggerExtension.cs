/*
 * Offers the same fourteen Slider dependency properties as SliderStyle on top of
 * RangeBaseTriggerExtension, so an instance exposes Minimum, Value and TickFrequency alike. Each
 * member is a typed wrapper over the inherited GetValue<T>, with Slider as owner, and SetValue.
 * There are no _Source twins and no GetTargetType override. The media slider trigger classes
 * derived from it add nothing.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.TypedStyles;
namespace System.Windows.Controls.TypedStyles { 
	public class SliderTriggerExtension : System.Windows.Controls.Primitives.TypedStyles.RangeBaseTriggerExtension {
	#region Dependency Properties
			/// <summary>
			/// Uses Slider.AutoToolTipPlacementProperty, the same key
			/// SliderStyle.AutoToolTipPlacement uses, so both members address one dependency
			/// property.
			/// </summary>
			[Category("Behavior"), Description("Gets or sets whether a tooltip that contains the current value of the \"System.Windows.Controls.Slider\"  displays when the \"System.Windows.Controls.Primitives.Track.Thumb\"  is pressed. If a tooltip is displayed, this property also specifies the placement of the tooltip. ")]
			public System.Windows.Controls.Primitives.AutoToolTipPlacement AutoToolTipPlacement { 
				get { return GetValue<System.Windows.Controls.Primitives.AutoToolTipPlacement>(Slider.AutoToolTipPlacementProperty, typeof(Slider)); }
				set { SetValue(Slider.AutoToolTipPlacementProperty, value); } 
			}
			/// <summary>
			/// With AutoToolTipPrecision 0 the tooltip shows whole numbers; for example 7.6 appears
			/// as 8.
			/// </summary>
			[Category("Appearance"), Description("Gets or sets the number of digits that are displayed to the right side of the decimal point for the \"System.Windows.Controls.Primitives.RangeBase.Value\"  of the \"System.Windows.Controls.Slider\"  in a tooltip. ")]
			public int AutoToolTipPrecision { 
				get { return GetValue<int>(Slider.AutoToolTipPrecisionProperty, typeof(Slider)); }
				set { SetValue(Slider.AutoToolTipPrecisionProperty, value); } 
			}
			/// <summary>
			/// Delay and Interval below are ints in milliseconds, so 250 means a quarter second.
			/// </summary>
			[Category("Behavior"), Description("Gets or sets the amount of time in milliseconds that a \"System.Windows.Controls.Primitives.RepeatButton\"  waits, while it is pressed, before a command to move the \"System.Windows.Controls.Primitives.Thumb\"  executes, such as a \"System.Windows.Controls.Slider.DecreaseLarge\"  command. ")]
			public int Delay { 
				get { return GetValue<int>(Slider.DelayProperty, typeof(Slider)); }
				set { SetValue(Slider.DelayProperty, value); } 
			}
			[Category("Behavior"), Description("Gets or sets the amount of time in milliseconds between increase or decrease commands when a user clicks the \"System.Windows.Controls.Primitives.RepeatButton\"  of a \"System.Windows.Controls.Slider\" . ")]
			public int Interval { 
				get { return GetValue<int>(Slider.IntervalProperty, typeof(Slider)); }
				set { SetValue(Slider.IntervalProperty, value); } 
			}
			/// <summary>
			/// A bool that, when true, flips which end of the track holds Minimum.
			/// </summary>
			[Category("Appearance"), Description("Gets or sets the direction of increasing value. ")]
			public bool IsDirectionReversed { 
				get { return GetValue<bool>(Slider.IsDirectionReversedProperty, typeof(Slider)); }
				set { SetValue(Slider.IsDirectionReversedProperty, value); } 
			}
			/// <summary>
			/// When false, a track click steps the thumb by LargeChange, inherited from
			/// RangeBaseTriggerExtension, instead of jumping to the click.
			/// </summary>
			[Category("Behavior"), Description("Gets or sets a value that indicates whether the \"System.Windows.Controls.Primitives.Track.Thumb\"  of a \"System.Windows.Controls.Slider\"  moves immediately to the location of the mouse click that occurs while the mouse pointer pauses on the \"System.Windows.Controls.Slider\"  track.  ")]
			public bool IsMoveToPointEnabled { 
				get { return GetValue<bool>(Slider.IsMoveToPointEnabledProperty, typeof(Slider)); }
				set { SetValue(Slider.IsMoveToPointEnabledProperty, value); } 
			}
			/// <summary>
			/// SelectionStart and SelectionEnd below are shown only while this is true.
			/// </summary>
			[Category("Appearance"), Description("Gets or sets a value that indicates whether the \"System.Windows.Controls.Slider\"  displays a selection range along the \"System.Windows.Controls.Slider\" .  ")]
			public bool IsSelectionRangeEnabled { 
				get { return GetValue<bool>(Slider.IsSelectionRangeEnabledProperty, typeof(Slider)); }
				set { SetValue(Slider.IsSelectionRangeEnabledProperty, value); } 
			}
			/// <summary>
			/// Snaps to Ticks entries if there are any, otherwise to multiples of TickFrequency
			/// counted from Minimum.
			/// </summary>
			[Category("Behavior"), Description("Gets or sets a value that indicates whether the \"System.Windows.Controls.Slider\"  automatically moves the \"System.Windows.Controls.Primitives.Track.Thumb\"  to the closest tick mark.  ")]
			public bool IsSnapToTickEnabled { 
				get { return GetValue<bool>(Slider.IsSnapToTickEnabledProperty, typeof(Slider)); }
				set { SetValue(Slider.IsSnapToTickEnabledProperty, value); } 
			}
			/// <summary>
			/// Horizontal or Vertical; the only member here without a Category attribute.
			/// </summary>
			[Description("Gets or sets the orientation of a \"System.Windows.Controls.Slider\" .  ")]
			public Orientation Orientation { 
				get { return GetValue<Orientation>(Slider.OrientationProperty, typeof(Slider)); }
				set { SetValue(Slider.OrientationProperty, value); } 
			}
			/// <summary>
			/// A double in the same units as Value, for example 5 on a 0–10 slider.
			/// </summary>
			[Category("Appearance"), Description("Gets or sets the largest value of a specified selection for a \"System.Windows.Controls.Slider\" .  ")]
			public double SelectionEnd { 
				get { return GetValue<double>(Slider.SelectionEndProperty, typeof(Slider)); }
				set { SetValue(Slider.SelectionEndProperty, value); } 
			}
			/// <summary>
			/// Pairs with SelectionEnd; with SelectionStart 2 and SelectionEnd 5 the selection
			/// spans 2 to 5.
			/// </summary>
			[Category("Appearance"), Description("Gets or sets the smallest value of a specified selection for a \"System.Windows.Controls.Slider\" .  ")]
			public double SelectionStart { 
				get { return GetValue<double>(Slider.SelectionStartProperty, typeof(Slider)); }
				set { SetValue(Slider.SelectionStartProperty, value); } 
			}
			/// <summary>
			/// With Minimum 0 and TickFrequency 2.5, ticks fall at 0, 2.5, 5 and so on up to
			/// Maximum.
			/// </summary>
			[Category("Appearance"), Description("Gets or sets the interval between tick marks.  ")]
			public double TickFrequency { 
				get { return GetValue<double>(Slider.TickFrequencyProperty, typeof(Slider)); }
				set { SetValue(Slider.TickFrequencyProperty, value); } 
			}
			/// <summary>
			/// Takes the TickPlacement enum values None, TopLeft, BottomRight or Both.
			/// </summary>
			[Category("Appearance"), Description("Gets or sets the position of tick marks with respect to the \"System.Windows.Controls.Primitives.Track\"  of the \"System.Windows.Controls.Slider\" .  ")]
			public System.Windows.Controls.Primitives.TickPlacement TickPlacement { 
				get { return GetValue<System.Windows.Controls.Primitives.TickPlacement>(Slider.TickPlacementProperty, typeof(Slider)); }
				set { SetValue(Slider.TickPlacementProperty, value); } 
			}
			/// <summary>
			/// Read with GetValue&lt;DoubleCollection&gt;; explicit positions here take precedence
			/// over TickFrequency spacing.
			/// </summary>
			[Category("Appearance"), Description("Gets or sets the positions of the tick marks to display for a \"System.Windows.Controls.Slider\" . ")]
			public System.Windows.Media.DoubleCollection Ticks { 
				get { return GetValue<System.Windows.Media.DoubleCollection>(Slider.TicksProperty, typeof(Slider)); }
				set { SetValue(Slider.TicksProperty, value); } 
			}
		#endregion
	} 
}
