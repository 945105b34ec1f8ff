/*
 * Trigger counterpart of AxisRenderControlStyle. It has the same four hidden properties keyed on
 * the same AxisRenderControl property identifiers, each written on one line and with no _Source
 * members.
 */
using System.Windows;
using System.Windows.Controls.TypedStyles;
using System.Windows.Media;
using System.Collections.Generic;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class AxisRenderControlTriggerExtension : ChartElementBaseTriggerExtension {
        /// <summary>
        /// Same key as AxisRenderControlStyle.AxisGeometry; change the two together.
        /// </summary>
        [DXTypedStyleDescription(typeof(AxisRenderControl), "AxisGeometry")]
        [System.ComponentModel.Browsable(false)]
        public Rect AxisGeometry { get { return this.GetValue<Rect>(AxisRenderControl.AxisGeometryProperty, typeof(AxisRenderControl)); } set { SetValue(AxisRenderControl.AxisGeometryProperty, value); } }

        /// <summary>
        /// Like the others, Brush is hidden from property grids by Browsable(false).
        /// </summary>
        [DXTypedStyleDescription(typeof(AxisRenderControl), "Brush")]
        [System.ComponentModel.Browsable(false)]
        public Brush Brush { get { return this.GetValue<Brush>(AxisRenderControl.BrushProperty, typeof(AxisRenderControl)); } set { SetValue(AxisRenderControl.BrushProperty, value); } }

        /// <summary>
        /// Another List&lt;Rect&gt;; the list it is given goes to SetValue with no null check.
        /// </summary>
        [DXTypedStyleDescription(typeof(AxisRenderControl), "MajorTickmarksGeometry")]
        [System.ComponentModel.Browsable(false)]
        public List<Rect> MajorTickmarksGeometry { get { return this.GetValue<List<Rect>>(AxisRenderControl.MajorTickmarksGeometryProperty, typeof(AxisRenderControl)); } set { SetValue(AxisRenderControl.MajorTickmarksGeometryProperty, value); } }

        /// <summary>
        /// The attribute order differs from the other members here; C# ignores attribute order, so
        /// behaviour is unchanged.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [DXTypedStyleDescription(typeof(AxisRenderControl), "MinorTickmarksGeometry")]
        public List<Rect> MinorTickmarksGeometry { get { return this.GetValue<List<Rect>>(AxisRenderControl.MinorTickmarksGeometryProperty, typeof(AxisRenderControl)); } set { SetValue(AxisRenderControl.MinorTickmarksGeometryProperty, value); } }
    }
}
