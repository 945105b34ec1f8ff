/*
 * Gives styles for TitlesLayoutControl typed MasterElement and Titles members, each with a _Source
 * twin. The typed members use the inherited GetValue<T> and SetValue with the control's dependency
 * properties. The twins pass a MarkupExtension through GetSource_ and SetSource.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using System.Xaml;
using DevExpress.Xpf.Charts;
using System.Windows.Markup;
using DevExpress.Xpf.Editors.ExpressionEditor;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class TitlesLayoutControlStyle : ChartItemsControlStyle {
        /// <summary>
        /// Names TitlesLayoutControl as the type that owns MasterElementProperty and
        /// TitlesProperty.
        /// </summary>
        protected override Type GetTargetType() { return typeof(TitlesLayoutControl); }
        /// <summary>
        /// MasterElement takes any FrameworkElement.
        /// </summary>
        [DXTypedStyleDescription(typeof(TitlesLayoutControl), "MasterElement"), Category("Common")]
        public FrameworkElement MasterElement { get { return GetValue<FrameworkElement>(TitlesLayoutControl.MasterElementProperty, typeof(TitlesLayoutControl)); } set { SetValue(TitlesLayoutControl.MasterElementProperty, value); } }
        [DXTypedStyleDescription(typeof(TitlesLayoutControl), "MasterElement"), Category("Common")]
        public MarkupExtension MasterElement_Source { get { return GetSource_(TitlesLayoutControl.MasterElementProperty); } set { SetSource(TitlesLayoutControl.MasterElementProperty, value); } }
        /// <summary>
        /// Titles takes a whole TitleCollection object rather than single titles, so assigning it
        /// replaces the collection reference.
        /// </summary>
        [DXTypedStyleDescription(typeof(TitlesLayoutControl), "Titles"), Category("Common")]
        public TitleCollection Titles { get { return GetValue<TitleCollection>(TitlesLayoutControl.TitlesProperty, typeof(TitlesLayoutControl)); } set { SetValue(TitlesLayoutControl.TitlesProperty, value); } }
        [DXTypedStyleDescription(typeof(TitlesLayoutControl), "Titles"), Category("Common")]
        public MarkupExtension Titles_Source { get { return GetSource_(TitlesLayoutControl.TitlesProperty); } set { SetSource(TitlesLayoutControl.TitlesProperty, value); } }
    }
}
