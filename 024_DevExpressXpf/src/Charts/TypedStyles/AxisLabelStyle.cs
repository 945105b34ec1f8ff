/*
 * Lets a style that targets AxisLabel set label properties through strongly typed members rather
 * than generic setters. Each AxisLabel property has two members. The plain member reads through
 * the inherited GetValue<T>, passing the AxisLabel dependency property and the AxisLabel type, and
 * writes through SetValue. The matching _Source member sends a MarkupExtension for the same
 * dependency property through GetSource_ and SetSource. GetTargetType ties the whole class to
 * AxisLabel.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using System.Xaml;
using DevExpress.Xpf.Charts;
using System.Windows.Markup;
using DevExpress.Xpf.Editors.ExpressionEditor.Native;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class AxisLabelStyle : ChartTextElementStyle {
        /// <summary>
        /// Returns AxisLabel, the type that declares every dependency property used below. If this
        /// pointed at another type, the members here would describe properties that type may not
        /// have.
        /// </summary>
        protected override Type GetTargetType() { return typeof(AxisLabel); }
        /// <summary>
        /// The Category attribute only controls the property grid group this member appears in.
        /// Angle, BeginText, EndText and TextPattern use Presentation, and Staggered uses Behavior.
        /// </summary>
        [DXTypedStyleDescription(typeof(AxisLabel), "Angle"), Category("Presentation")]
        public int Angle { get { return GetValue<int>(AxisLabel.AngleProperty, typeof(AxisLabel)); } set { SetValue(AxisLabel.AngleProperty, value); } }
        /// <summary>
        /// Holds a MarkupExtension, such as a Binding or resource reference written in XAML, for
        /// the same Angle property in place of a literal int. Every property below follows this
        /// same plain-member and _Source pattern.
        /// </summary>
        [DXTypedStyleDescription(typeof(AxisLabel), "Angle"), Category("Presentation")]
        public MarkupExtension Angle_Source { get { return GetSource_(AxisLabel.AngleProperty); } set { SetSource(AxisLabel.AngleProperty, value); } }
        /// <summary>
        /// Obsolete with false as its second argument means callers get a compiler warning, not an
        /// error, so older markup still builds. EditorBrowsable Never and Browsable(false) keep the
        /// member out of IntelliSense and the property grid.
        /// </summary>
        [DXTypedStyleDescription(typeof(AxisLabel), "BeginText"), EditorBrowsable(EditorBrowsableState.Never), Browsable(false), Obsolete("The AxisLabel.BeginText property is obsolete now. Use the AxisLabel.TextPattern property instead.", false)]
        public string BeginText { get { return GetValue<string>(AxisLabel.BeginTextProperty, typeof(AxisLabel)); } set { SetValue(AxisLabel.BeginTextProperty, value); } }
        [DXTypedStyleDescription(typeof(AxisLabel), "BeginText"), EditorBrowsable(EditorBrowsableState.Never), Browsable(false), Obsolete("The AxisLabel.BeginText property is obsolete now. Use the AxisLabel.TextPattern property instead.", false)]
        public MarkupExtension BeginText_Source { get { return GetSource_(AxisLabel.BeginTextProperty); } set { SetSource(AxisLabel.BeginTextProperty, value); } }
        /// <summary>
        /// EndText carries the same hidden, warning-only marking as BeginText. Its message also
        /// points to TextPattern, which is declared further down as an ordinary visible member.
        /// </summary>
        [DXTypedStyleDescription(typeof(AxisLabel), "EndText"), EditorBrowsable(EditorBrowsableState.Never), Browsable(false), Obsolete("The AxisLabel.EndText property is obsolete now. Use the AxisLabel.TextPattern property instead.", false)]
        public string EndText { get { return GetValue<string>(AxisLabel.EndTextProperty, typeof(AxisLabel)); } set { SetValue(AxisLabel.EndTextProperty, value); } }
        [DXTypedStyleDescription(typeof(AxisLabel), "EndText"), EditorBrowsable(EditorBrowsableState.Never), Browsable(false), Obsolete("The AxisLabel.EndText property is obsolete now. Use the AxisLabel.TextPattern property instead.", false)]
        public MarkupExtension EndText_Source { get { return GetSource_(AxisLabel.EndTextProperty); } set { SetSource(AxisLabel.EndTextProperty, value); } }
        [DXTypedStyleDescription(typeof(AxisLabel), "Staggered"), Category("Behavior")]
        public bool Staggered { get { return GetValue<bool>(AxisLabel.StaggeredProperty, typeof(AxisLabel)); } set { SetValue(AxisLabel.StaggeredProperty, value); } }
        [DXTypedStyleDescription(typeof(AxisLabel), "Staggered"), Category("Behavior")]
        public MarkupExtension Staggered_Source { get { return GetSource_(AxisLabel.StaggeredProperty); } set { SetSource(AxisLabel.StaggeredProperty, value); } }
        /// <summary>
        /// TextPattern is the visible, non-obsolete text member that the obsolete BeginText and
        /// EndText messages refer users to.
        /// </summary>
        [DXTypedStyleDescription(typeof(AxisLabel), "TextPattern"), Category("Presentation")]
        public string TextPattern { get { return GetValue<string>(AxisLabel.TextPatternProperty, typeof(AxisLabel)); } set { SetValue(AxisLabel.TextPatternProperty, value); } }
        [DXTypedStyleDescription(typeof(AxisLabel), "TextPattern"), Category("Presentation")]
        public MarkupExtension TextPattern_Source { get { return GetSource_(AxisLabel.TextPatternProperty); } set { SetSource(AxisLabel.TextPatternProperty, value); } }
    }
}
