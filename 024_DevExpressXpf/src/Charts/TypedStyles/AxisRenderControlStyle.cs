/*
 * Styles AxisRenderControl through four of its properties: the axis Rect, the Brush, and the major
 * and minor tickmark List<Rect> values. Each is offered as a typed member and as a MarkupExtension
 * _Source twin over the same AxisRenderControl property key. Every member carries
 * Browsable(false), so none appears in a property grid, though code and markup can still set them.
 * The accessors use block bodies but work like the one-line pairs elsewhere: they read with
 * GetValue<T> and typeof(AxisRenderControl), and write with SetValue or SetSource.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls.TypedStyles;
using System.Windows.Media;
using System.Windows.Markup;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class AxisRenderControlStyle : ChartElementBaseStyle {
        #region dxstyle
        /// <summary>
        /// Replaces the ChartElementBase target inherited from ChartElementBaseStyle with
        /// AxisRenderControl.
        /// </summary>
        protected override Type GetTargetType() {
            return typeof(AxisRenderControl);
        }
        #endregion
        /// <summary>
        /// A single Rect value; there is no check here for an empty or negative-size Rect before
        /// SetValue.
        /// </summary>
        [DXTypedStyleDescription(typeof(AxisRenderControl), "AxisGeometry")]
        [System.ComponentModel.Browsable(false)]
        public Rect AxisGeometry {
            get { return this.GetValue<Rect>(AxisRenderControl.AxisGeometryProperty, typeof(AxisRenderControl)); }
            set { SetValue(AxisRenderControl.AxisGeometryProperty, value); }
        }
        [DXTypedStyleDescription(typeof(AxisRenderControl), "AxisGeometry")]
        [System.ComponentModel.Browsable(false)]
        public MarkupExtension AxisGeometry_Source {
            get { return GetSource_(AxisRenderControl.AxisGeometryProperty); }
            set { SetSource(AxisRenderControl.AxisGeometryProperty, value); }
        }

        /// <summary>
        /// Brush admits null, and no check is made before SetValue.
        /// </summary>
        [DXTypedStyleDescription(typeof(AxisRenderControl), "Brush")]
        [System.ComponentModel.Browsable(false)]
        public Brush Brush {
            get { return this.GetValue<Brush>(AxisRenderControl.BrushProperty, typeof(AxisRenderControl)); }
            set { SetValue(AxisRenderControl.BrushProperty, value); }
        }
        [DXTypedStyleDescription(typeof(AxisRenderControl), "Brush")]
        [System.ComponentModel.Browsable(false)]
        public MarkupExtension Brush_Source {
            get { return GetSource_(AxisRenderControl.BrushProperty); }
            set { SetSource(AxisRenderControl.BrushProperty, value); }
        }

        /// <summary>
        /// Typed as List&lt;Rect&gt;; the setter admits null and does no check on the list or its
        /// items.
        /// </summary>
        [DXTypedStyleDescription(typeof(AxisRenderControl), "MajorTickmarksGeometry")]
        [System.ComponentModel.Browsable(false)]
        public List<Rect> MajorTickmarksGeometry {
            get { return this.GetValue<List<Rect>>(AxisRenderControl.MajorTickmarksGeometryProperty, typeof(AxisRenderControl)); }
            set { SetValue(AxisRenderControl.MajorTickmarksGeometryProperty, value); }
        }
        [DXTypedStyleDescription(typeof(AxisRenderControl), "MajorTickmarksGeometry")]
        [System.ComponentModel.Browsable(false)]
        public MarkupExtension MajorTickmarksGeometry_Source {
            get { return GetSource_(AxisRenderControl.MajorTickmarksGeometryProperty); }
            set { SetSource(AxisRenderControl.MajorTickmarksGeometryProperty, value); }
        }

        /// <summary>
        /// Same shape as MajorTickmarksGeometry but keyed on MinorTickmarksGeometryProperty; mixing
        /// up the two keys would swap the major and minor values.
        /// </summary>
        [DXTypedStyleDescription(typeof(AxisRenderControl), "MinorTickmarksGeometry")]
        [System.ComponentModel.Browsable(false)]
        public List<Rect> MinorTickmarksGeometry {
            get { return this.GetValue<List<Rect>>(AxisRenderControl.MinorTickmarksGeometryProperty, typeof(AxisRenderControl)); }
            set { SetValue(AxisRenderControl.MinorTickmarksGeometryProperty, value); }
        }
        [DXTypedStyleDescription(typeof(AxisRenderControl), "MinorTickmarksGeometry")]
        [System.ComponentModel.Browsable(false)]
        public MarkupExtension MinorTickmarksGeometry_Source {
            get { return GetSource_(AxisRenderControl.MinorTickmarksGeometryProperty); }
            set { SetSource(AxisRenderControl.MinorTickmarksGeometryProperty, value); }
        }
    }
}
