/*
 * Repeats the AxisLabel members of AxisLabelStyle for use in a trigger. Each typed property reads
 * through GetValue<T> with the AxisLabel dependency property and type, and writes through
 * SetValue. The class declares no _Source members and no GetTargetType override, so its members
 * take only values of their declared types.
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
    public class AxisLabelTriggerExtension : ChartTextElementTriggerExtension {
        [DXTypedStyleDescription(typeof(AxisLabel), "Angle"), Category("Presentation")]
        public int Angle { get { return GetValue<int>(AxisLabel.AngleProperty, typeof(AxisLabel)); } set { SetValue(AxisLabel.AngleProperty, value); } }
        /// <summary>
        /// Hidden and marked obsolete with a warning, the same as in the style class, so triggers
        /// that still set BeginText or EndText keep compiling.
        /// </summary>
        [DXTypedStyleDescription(typeof(AxisLabel), "BeginText"), EditorBrowsable(EditorBrowsableState.Never), Browsable(false), Obsolete("The AxisLabel.BeginText property is obsolete now. Use the AxisLabel.TextPattern property instead.", false)]
        public string BeginText { get { return GetValue<string>(AxisLabel.BeginTextProperty, typeof(AxisLabel)); } set { SetValue(AxisLabel.BeginTextProperty, value); } }
        [DXTypedStyleDescription(typeof(AxisLabel), "EndText"), EditorBrowsable(EditorBrowsableState.Never), Browsable(false), Obsolete("The AxisLabel.EndText property is obsolete now. Use the AxisLabel.TextPattern property instead.", false)]
        public string EndText { get { return GetValue<string>(AxisLabel.EndTextProperty, typeof(AxisLabel)); } set { SetValue(AxisLabel.EndTextProperty, value); } }
        /// <summary>
        /// Staggered is a bool, so a trigger that never sets it still reads the type's default
        /// rather than null.
        /// </summary>
        [DXTypedStyleDescription(typeof(AxisLabel), "Staggered"), Category("Behavior")]
        public bool Staggered { get { return GetValue<bool>(AxisLabel.StaggeredProperty, typeof(AxisLabel)); } set { SetValue(AxisLabel.StaggeredProperty, value); } }
        [DXTypedStyleDescription(typeof(AxisLabel), "TextPattern"), Category("Presentation")]
        public string TextPattern { get { return GetValue<string>(AxisLabel.TextPatternProperty, typeof(AxisLabel)); } set { SetValue(AxisLabel.TextPatternProperty, value); } }
    }
}
