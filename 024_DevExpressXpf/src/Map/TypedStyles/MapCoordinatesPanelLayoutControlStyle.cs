/*
 * Styles MapCoordinatesPanelLayoutControl: it adds only the GetTargetType override to ControlStyle
 * and declares no typed properties.
 */
using System;
using System.Windows;
using DevExpress.Xpf.TypedStyles;
using System.Windows.Controls.TypedStyles;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Markup;

namespace DevExpress.Xpf.Map.TypedStyles {
    public class MapCoordinatesPanelLayoutControlStyle : ControlStyle {
        protected override Type GetTargetType() { return typeof(MapCoordinatesPanelLayoutControl); }
    }
}
