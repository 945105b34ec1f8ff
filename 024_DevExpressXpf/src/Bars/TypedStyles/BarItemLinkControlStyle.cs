/*
 * Supplies the typed style for BarItemLinkControl, which BarButtonItemLinkControlStyle and then
 * BarCheckItemLinkControlStyle build on. It adds seven property wrappers and a Click event wrapper
 * over BarItemLinkControlBaseStyle. Every property appears twice. The typed member's getter calls
 * GetValue with the dependency property and BarItemLinkControl as owner, and its setter calls
 * SetValue. The _Source member passes a MarkupExtension through SetSource and returns it through
 * GetSource_. Both members of each pair share one dependency property identifier, and the types
 * come straight from the control.
 */
namespace DevExpress.Xpf.Bars.TypedStyles {
    using System;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media;
    using DevExpress.Utils;
    using DevExpress.Xpf.Bars;
    using DevExpress.Xpf.LayoutControl;
    using System.Windows.Media.Animation;
    using DevExpress.Xpf.Core;
    using DevExpress.Xpf.Core.Internal;
    using DevExpress.Xpf.Core.ConditionalFormatting;
    using DevExpress.Xpf.TypedStyles;

    
    /// <summary>Provides a typed style for the <see cref="BarItemLinkControl"/> class.</summary>
    public class BarItemLinkControlStyle : BarItemLinkControlBaseStyle {
        /// <summary>
        /// Descendant styles override this again. Through a BarItemLinkControlStyle reference, only
        /// the most derived override is seen.
        /// </summary>
        protected override Type GetTargetType() {
            return typeof(DevExpress.Xpf.Bars.BarItemLinkControl);
        }

        /// <summary>
        /// Size is a value type holding width and height doubles, so this getter never returns
        /// null.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ActualGlyphSize")]
        public Size ActualGlyphSize {
            get { return GetValue<Size>(BarItemLinkControl.ActualGlyphSizeProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ActualGlyphSizeProperty, value); }
        }
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ActualGlyphSize")]
        public System.Windows.Markup.MarkupExtension ActualGlyphSize_Source {
            get { return GetSource_(BarItemLinkControl.ActualGlyphSizeProperty); }
            set { SetSource(BarItemLinkControl.ActualGlyphSizeProperty, value); }
        }

        /// <summary>
        /// Content is typed object, so any value, including null or a UI element, passes to
        /// SetValue unconverted by this wrapper.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "Content")]
        public object Content {
            get { return GetValue<object>(BarItemLinkControl.ContentProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ContentProperty, value); }
        }
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "Content")]
        public System.Windows.Markup.MarkupExtension Content_Source {
            get { return GetSource_(BarItemLinkControl.ContentProperty); }
            set { SetSource(BarItemLinkControl.ContentProperty, value); }
        }

        /// <summary>
        /// Glyph takes an ImageSource reference, and null is a legal value at this layer.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "Glyph")]
        public System.Windows.Media.ImageSource Glyph {
            get { return GetValue<System.Windows.Media.ImageSource>(BarItemLinkControl.GlyphProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.GlyphProperty, value); }
        }
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "Glyph")]
        public System.Windows.Markup.MarkupExtension Glyph_Source {
            get { return GetSource_(BarItemLinkControl.GlyphProperty); }
            set { SetSource(BarItemLinkControl.GlyphProperty, value); }
        }

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "IsPressed")]
        public bool IsPressed {
            get { return GetValue<bool>(BarItemLinkControl.IsPressedProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.IsPressedProperty, value); }
        }
        /// <summary>
        /// IsPressed_Source reads back through GetSource_, not GetValue, and is typed
        /// MarkupExtension, so it cannot hand back the resolved bool.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "IsPressed")]
        public System.Windows.Markup.MarkupExtension IsPressed_Source {
            get { return GetSource_(BarItemLinkControl.IsPressedProperty); }
            set { SetSource(BarItemLinkControl.IsPressedProperty, value); }
        }

        /// <summary>
        /// Orientation is the WPF enum with Horizontal and Vertical. RotateWhenVertical below is a
        /// separate bool and is not derived from it.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "Orientation")]
        public System.Windows.Controls.Orientation Orientation {
            get { return GetValue<System.Windows.Controls.Orientation>(BarItemLinkControl.OrientationProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.OrientationProperty, value); }
        }
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "Orientation")]
        public System.Windows.Markup.MarkupExtension Orientation_Source {
            get { return GetSource_(BarItemLinkControl.OrientationProperty); }
            set { SetSource(BarItemLinkControl.OrientationProperty, value); }
        }

        /// <summary>
        /// A plain bool wrapper; nothing in this class ties it to the Orientation setting.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "RotateWhenVertical")]
        public bool RotateWhenVertical {
            get { return GetValue<bool>(BarItemLinkControl.RotateWhenVerticalProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.RotateWhenVerticalProperty, value); }
        }
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "RotateWhenVertical")]
        public System.Windows.Markup.MarkupExtension RotateWhenVertical_Source {
            get { return GetSource_(BarItemLinkControl.RotateWhenVerticalProperty); }
            set { SetSource(BarItemLinkControl.RotateWhenVerticalProperty, value); }
        }

        /// <summary>
        /// bool? allows three settings, true, false and null, unlike the plain bool wrappers in
        /// this class.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ShowGlyphInPopupMenu")]
        public System.Nullable<bool> ShowGlyphInPopupMenu {
            get { return GetValue<System.Nullable<bool>>(BarItemLinkControl.ShowGlyphInPopupMenuProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ShowGlyphInPopupMenuProperty, value); }
        }
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ShowGlyphInPopupMenu")]
        public System.Windows.Markup.MarkupExtension ShowGlyphInPopupMenu_Source {
            get { return GetSource_(BarItemLinkControl.ShowGlyphInPopupMenuProperty); }
            set { SetSource(BarItemLinkControl.ShowGlyphInPopupMenuProperty, value); }
        }

        /// <summary>
        /// Click uses RoutedEventHandler and registers against BarItemLinkControl.ClickEvent. It is
        /// a different event, with a different delegate type, from the CheckedChanged wrapper on
        /// the check item style.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "Click")]
        public event RoutedEventHandler Click {
            add { AddHandler(BarItemLinkControl.ClickEvent, value); }
            remove { RemoveHandler(BarItemLinkControl.ClickEvent, value); }
        }
    }
}
